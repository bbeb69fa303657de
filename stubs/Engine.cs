// Stand-in for the Unity engine's objects and frame loop (the engine is not rebuilt): just enough to
// run the game's scripts on a simulated clock. Nothing is drawn; what a player would see is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj) => GameObject.all.Remove(obj as GameObject);

		public static Object FindObjectOfType(Type type)
		{
			return GameObject.all.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
	}

	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		/// <summary>Set by the host as the scene holds it; the scripts change it with SetActive.</summary>
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		/// <summary>A behaviour gets Awake, then OnEnable, at once; Start comes with the next frame.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.Add(behaviour);
			}
			return component;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return components.OfType<T>().Concat(transform.Cast<Transform>().SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SetActive(bool value)
		{
			if (activeSelf != value)
			{
				Console.WriteLine((value ? "[shown] " : "[hidden] ") + name);
			}
			activeSelf = value;
		}

		public static GameObject Find(string name) => all.FirstOrDefault(o => o.name == name && o.activeSelf);

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Send(component, methodName, value);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Runs the routine until its first yield now; the frames resume it.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Step(routine, this);

		public void StopAllCoroutines() => Engine.timers.RemoveAll(t => t.owner == this);

		public void Invoke(string methodName, float time)
		{
			Engine.At(Engine.now + Engine.Ms(time), false, () => Engine.Send(this, methodName));
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public static class Time
	{
		public static float deltaTime => Engine.FRAME_MS / 1000f;
	}

	/// <summary>
	/// The frame loop on a simulated clock: each frame calls the new behaviours' Start, every
	/// Update, then what is due (coroutines, Invoke, an SDK's answer), then end-of-frame waits.
	/// </summary>
	public static class Engine
	{
		public const int FRAME_MS = 50;
		internal static long now;
		private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static List<MonoBehaviour> starting = new List<MonoBehaviour>();
		internal static List<(long due, bool endOfFrame, System.Action run, MonoBehaviour owner)> timers = new List<(long, bool, System.Action, MonoBehaviour)>();

		public static void Run(float seconds)
		{
			for (long end = now + Ms(seconds); now < end;)
			{
				Frame();
			}
		}

		private static void Frame()
		{
			now += FRAME_MS;
			foreach (MonoBehaviour behaviour in starting.ToArray())
			{
				starting.Remove(behaviour);
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				Send(behaviour, "Update");
			}
			RunDue(false);
			RunDue(true);
		}

		private static void RunDue(bool endOfFrame)
		{
			Predicate<(long due, bool endOfFrame, System.Action run, MonoBehaviour owner)> ready = t => t.due <= now && t.endOfFrame == endOfFrame;
			var due = timers.FindAll(ready);
			timers.RemoveAll(ready);
			foreach (var timer in due)
			{
				timer.run();
			}
		}

		internal static long Ms(float seconds) => (long)Math.Round(seconds * 1000);

		internal static void At(long due, bool endOfFrame, System.Action run, MonoBehaviour owner = null) => timers.Add((due, endOfFrame, run, owner));

		/// <summary>An answer that comes with the next frame, never inside the call that asked.</summary>
		internal static void Later(System.Action run) => At(now + 1, false, run);

		internal static void Add(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			starting.Add(behaviour);
			Send(behaviour, "Awake");
			Send(behaviour, "OnEnable");
		}

		internal static void Send(object target, string methodName, params object[] args)
		{
			target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
		}

		internal static void Step(IEnumerator routine, MonoBehaviour owner)
		{
			if (routine.MoveNext())
			{
				object wait = routine.Current;
				long due = wait is WaitForSeconds seconds ? now + Ms(seconds.seconds) : wait is WaitForEndOfFrame ? now : now + 1;
				At(due, wait is WaitForEndOfFrame, () => Step(routine, owner), owner);
			}
		}
	}
}
