// Stand-in for the Unity engine (not Unity itself): its objects, components and player loop, just
// what the game's scripts call. The host (example, tests) registers scenes, loads one and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float step = 1f / 64;
		internal static List<GameObject> objects = new();
		internal static string pending;
		static int frame;
		internal static List<(string name, Action build)> scenes = new();
		static List<(float due, int frame, GameObject owner, Action act)> timers = new();
		static HashSet<(Collider, Collider)> touching = new();

		public static void Register(string name, Action build)
		{
			scenes.Add((name, build));
		}

		public static void Load(string name)
		{
			objects.Clear();
			timers.Clear();
			touching.Clear();
			pending = null;
			Application.loadedLevel = scenes.FindIndex(s => s.name == name);
			Application.loadedLevelName = name;
			scenes[Application.loadedLevel].build();
		}

		// One frame: Awake and Start for new behaviours, the physics check, Update, what is due, then a
		// scene load that was asked for.
		public static void Frame()
		{
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			// Awake and Start both wait for the next Frame, and every new behaviour gets Awake
			// before any gets Start. Unity, by contrast, calls Awake inside AddComponent on an
			// active object.
			MonoBehaviour[] fresh = Behaviours().Where(b => !b.started).ToArray();
			foreach (MonoBehaviour b in fresh)
			{
				b.started = true;
				Safe(() => b.Call("Awake"));
			}
			foreach (MonoBehaviour b in fresh)
			{
				Safe(() => b.Call("Start"));
			}
			Touch();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled))
			{
				if (Live(b.gameObject))
				{
					Safe(() => b.Call("Update"));
				}
			}
			foreach (var timer in timers.Where(t => t.due <= Time.time && t.frame < frame).ToArray())
			{
				timers.Remove(timer);
				if (timer.owner == null || Live(timer.owner))
				{
					Safe(timer.act);
				}
			}
			Input.pressed = Input.released = false;
			if (pending != null)
			{
				Load(pending);
			}
		}

		internal static void Later(float seconds, GameObject owner, Action act)
		{
			timers.Add((Time.time + seconds, frame, owner, act));
		}

		internal static bool Live(GameObject o) => o.activeInHierarchy && objects.Contains(o);

		internal static Collider[] Colliders() => objects.Where(Live).SelectMany(o => o.components.OfType<Collider>()).ToArray();

		static MonoBehaviour[] Behaviours() => objects.Where(Live).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		static void Safe(Action act)
		{
			try
			{
				act();
			}
			catch (Exception e)
			{
				e = e.GetBaseException();
				Debug.Log(e.GetType().Name + ": " + e.Message);
			}
		}

		// Colliders that begin to overlap tell both objects' scripts: triggers by OnTriggerEnter, solids by
		// OnCollisionEnter.
		static void Touch()
		{
			Collider[] all = Colliders();
			HashSet<(Collider, Collider)> now = new();
			for (int i = 0; i < all.Length; i++)
			{
				for (int j = i + 1; j < all.Length; j++)
				{
					if (all[i].Overlaps(all[j]) && now.Add((all[i], all[j])) && !touching.Contains((all[i], all[j])))
					{
						Tell(all[i], all[j]);
						Tell(all[j], all[i]);
					}
				}
			}
			touching = now;
		}

		static void Tell(Collider to, Collider other)
		{
			// Here overlapping boxes send these messages with no Rigidbody involved. Unity sends
			// them only when at least one of the two objects has a Rigidbody.
			bool trigger = to.isTrigger || other.isTrigger;
			object argument = trigger ? other : new Collision { gameObject = other.gameObject };
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToArray())
			{
				Safe(() => b.Call(trigger ? "OnTriggerEnter" : "OnCollisionEnter", argument));
			}
		}

		internal static void Drop(GameObject o)
		{
			objects.Remove(o);
			foreach (Transform child in o.transform.children)
			{
				Drop(child.gameObject);
			}
		}
	}

	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The copy gets only the name, tag, position and rotation, with no components or
			// children. Unity clones the whole object and adds "(Clone)" to its name.
			GameObject copy = new GameObject(original.name) { tag = ((GameObject)original).tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj, float t)
		{
			// Only GameObjects can be destroyed here; a component fails the cast. Unity would
			// remove just that component.
			GameObject o = (GameObject)obj;
			Engine.Later(t, null, () =>
			{
				o.transform.SetParent(null);
				Engine.Drop(o);
			});
		}

		public static T FindObjectOfType<T>() => Engine.objects.Where(Engine.Live).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Transform parent { get; private set; }
		internal List<Transform> children = new();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation *= Quaternion.AngleAxis(angle, axis);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation *= Quaternion.AngleAxis(yAngle, Vector3.up) * Quaternion.AngleAxis(xAngle, Vector3.right) * Quaternion.AngleAxis(zAngle, Vector3.forward);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// Callbacks and coroutines are found by name, as Unity finds them.
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Later(time, gameObject, () => Call(methodName));
		}

		public void StartCoroutine(string methodName)
		{
			Resume((IEnumerator)Call(methodName));
		}

		void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				Engine.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, gameObject, () => Resume(routine));
			}
		}

		internal object Call(string method, params object[] args) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
