// Stand-in for Unity's runtime services and built-in components: time, saved prefs, scenes, input, the
// camera's ray, box colliders, and sound and animation that only keep what they were last asked to play.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();
		static Dictionary<string, float> floats = new();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static float GetFloat(string key) => floats.GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			floats[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
			floats.Clear();
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static int loadedLevel;

		public static void LoadLevel(string name)
		{
			Engine.pending = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.pending = Engine.scenes[index].name;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
		}
	}

	public enum KeyCode
	{
		Escape
	}

	// The host sets the pointer, held keys, and a press or release of button 0 that lasts one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static HashSet<KeyCode> held = new();
		public static bool pressed;
		public static bool released;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
		public static bool GetMouseButtonUp(int button) => button == 0 && released;
	}

	public static class Debug
	{
		public static List<string> printed = new();

		public static void Log(object message)
		{
			printed.Add(message.ToString());
			Console.WriteLine(message);
		}
	}

	// One screen unit is one world unit, and the ray runs along +z.
	public class Camera : Behaviour
	{
		public static Camera main => Object.FindObjectOfType<Camera>();

		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + new Vector3(position.x, position.y, 0), Vector3.forward);
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Engine.Colliders())
			{
				float distance = c.Crossed(ray);
				if (distance < nearest)
				{
					nearest = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// A box centred on its object's position.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider other) => Enumerable.Range(0, 3).All(a => Math.Abs(transform.position[a] - other.transform.position[a]) < (size[a] + other.size[a]) / 2);

		// How far along the ray it enters the box, or float.MaxValue if it misses.
		internal float Crossed(Ray ray)
		{
			float near = 0;
			float far = float.MaxValue;
			for (int a = 0; a < 3; a++)
			{
				float low = transform.position[a] - size[a] / 2 - ray.origin[a];
				float high = low + size[a];
				if (ray.direction[a] == 0)
				{
					if (low > 0 || high < 0)
					{
						return float.MaxValue;
					}
					continue;
				}
				float enter = low / ray.direction[a];
				float leave = high / ray.direction[a];
				near = Math.Max(near, Math.Min(enter, leave));
				far = Math.Min(far, Math.Max(enter, leave));
			}
			return near <= far ? near : float.MaxValue;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip lastClip;

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			lastClip = clip;
		}
	}

	public class Animation : Behaviour
	{
		public string lastAnimation;

		public void CrossFade(string animation)
		{
			lastAnimation = animation;
		}
	}

	public class TextMesh : Component
	{
	}
}
