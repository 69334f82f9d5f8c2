using UnityEngine;

/// <summary>
/// The start: loads the first scene and plays the engine's part for one run, from the splash through
/// level 1 to level 2, printing each step and each scene that loads.
/// </summary>
public static class Program
{
	static string shown;

	public static void Main()
	{
		Scenes.Register();
		Engine.Load("Splash");
		Play(3);
		Debug.Log("-- Play");
		Object.FindObjectOfType<Level_Manager>().Play();
		Play(0.5f);
		Debug.Log("-- Mouse click on level 1");
		Input.mousePosition = new Vector3(0, 0, 0);
		Input.pressed = true;
		Play(1.5f);
		Debug.Log("-- Up held");
		Object.FindObjectOfType<Controls>().OnPointerDown_Up();
		Play(5);
		Debug.Log("-- Panel shown: " + (GameObject.Find("levelCleared") != null ? "level cleared" : GameObject.Find("timesup") != null ? "time's up" : "none"));
		Earning_Time earning = Object.FindObjectOfType<Earning_Time>();
		Debug.Log("-- Earned " + earning.earn.text + " in " + earning.time.text + "; UnlockedLevel " + PlayerPrefs.GetInt("UnlockedLevel"));
		Debug.Log("-- Next");
		Object.FindObjectOfType<Level_Manager>().Next();
		Play(0.5f);
	}

	// Steps frames for that much real time, printing each scene that loads.
	public static void Play(float seconds)
	{
		for (float t = 0; t < seconds; t += Engine.step)
		{
			Engine.Frame();
			if (shown != Application.loadedLevelName)
			{
				shown = Application.loadedLevelName;
				Debug.Log("== " + shown + " loaded");
			}
		}
	}
}
