// Stand-in for Unity's engine (UnityEngine): the loop that the example and the tests drive in its place. Not a Unity class.
// It runs frames of 1/30 s, hands in a click or a key for one frame, holds the scene builders by name and keeps the last screen drawn.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 30;
		public static bool quit;
		public static int errors;
		public static List<GUI.Drawn> screen = new List<GUI.Drawn>();

		internal static float realTime;
		internal static string levelToLoad;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Scene(string name, Action build) { scenes[name] = build; }

		// Keeps the object out of the scene, as a prefab is: Instantiate makes copies that are.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		public static GameObject[] Active() { return objects.FindAll(o => o.activeInHierarchy).ToArray(); }

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			realTime += FrameTime;
			foreach (MonoBehaviour m in Scripts())
				if (!m.started)
				{
					m.started = true;
					Call(m, "Start");
				}
			foreach (MonoBehaviour m in Scripts())
				if (m.started)
					Call(m, "Update");
			for (int i; (i = invokes.FindIndex(p => p.due <= Time.time)) >= 0;)
			{
				var (target, method, _) = invokes[i];
				invokes.RemoveAt(i);
				if (target)
					Call(target, method);
			}
			foreach (GameObject go in Active())
				foreach (Component c in go.components.ToArray())
					c.Step(Time.deltaTime);
			GUI.drawn = new List<GUI.Drawn>();
			foreach (MonoBehaviour m in Scripts())
				Call(m, "OnGUI");
			screen = GUI.drawn;
			GUI.click = null;
			foreach (var (target, due) in destroys.ToArray())
				if (due <= Time.time)
				{
					destroys.Remove((target, due));
					DestroyNow(target);
				}
			if (levelToLoad != null)
				Load(levelToLoad);
		}

		public static void Run(float seconds)
		{
			for (float t = FrameTime / 2; t < seconds; t += FrameTime)
				Frame();
		}

		// Input.mousePosition is in pixels with y up; x and y here are pixels from the top left.
		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.mouseDown = true;
			Frame();
			Input.mouseDown = false;
		}

		// Unity's GUI takes a click when the mouse is released.
		public static void Release(float x, float y)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.mouseUp = true;
			GUI.click = new Vector2(x, y);
			Frame();
			Input.mouseUp = false;
		}

		public static void Click(float x, float y)
		{
			Press(x, y);
			Release(x, y);
		}

		public static void Key(KeyCode key)
		{
			Input.key = key;
			Frame();
			Input.key = null;
		}

		// Every object not kept by DontDestroyOnLoad goes, then the scene's builder makes the new one.
		public static void Load(string name)
		{
			levelToLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept)
					DestroyNow(go);
			screen = new List<GUI.Drawn>();
			Application.loadedLevelName = name;
			Debug.Log("[scene] " + name + " loaded");
			if (scenes.TryGetValue(name, out Action build))
				build();
			else
				Debug.Log("[scene] " + name + " holds no scripts of this project");
		}

		static void DestroyNow(Object target)
		{
			if (target is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components)
					c.destroyed = true;
				go.transform.parent = null;
				objects.Remove(go);
			}
			else if (target is Component c)
				c.gameObject.components.Remove(c);
			target.destroyed = true;
		}

		static List<MonoBehaviour> Scripts()
		{
			var scripts = new List<MonoBehaviour>();
			foreach (GameObject go in Active())
				foreach (Component c in go.components)
					if (c is MonoBehaviour m && m.enabled)
						scripts.Add(m);
			return scripts;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return m;
		}

		// A script's exception is printed and the run goes on, as in Unity.
		internal static void Call(MonoBehaviour m, string name)
		{
			if (!m)
				return;
			try
			{
				Method(m.GetType(), name)?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			catch (Exception e)
			{
				errors++;
				Console.WriteLine(e);
			}
		}
	}
}
