using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's state is static: each test starts from a first run's prefs, no input and running time.
/// </summary>
public abstract class GameTest
{
	static GameTest()
	{
		Scenes.Register();
	}

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Input.held.Clear();
		Time.timeScale = 1;
	}

	// Loads a scene and plays its first frame, so that its scripts have started.
	protected static void Load(string scene)
	{
		Engine.Load(scene);
		Program.Play(Engine.step);
	}

	protected static T Find<T>() => Object.FindObjectOfType<T>();

	protected static bool Shown(string name) => GameObject.Find(name) != null;

	protected static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.pressed = true;
		Program.Play(Engine.step);
	}
}
