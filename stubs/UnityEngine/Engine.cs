// Stand-in for the Unity engine: the player loop (lifecycle messages, frames, coroutines, destruction, scene loads)
// and the small host API the example uses to open scenes, run frames and feed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Hosting
{
	public static class Engine
	{
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		private static readonly List<Action> pendingInput = new List<Action>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static string pendingScene;
		private static int deferring;
		private static int nextOrder;

		// Called with the scene's name each time a scene is opened.
		public static event Action<string> SceneLoaded;

		public static void RegisterScene(string name, Action build)
		{
			builders[name] = build;
		}

		// Takes a GameObject out of the scene as a prefab template: no lifecycle, no raycast hits, kept across loads.
		public static void MakeTemplate(GameObject go)
		{
			go.transform.SetParentRaw(null);
			go.isTemplate = true;
		}

		public static void SetAnimationLength(Animation animation, float seconds)
		{
			animation.m_Length = seconds;
		}

		// Active objects of the running scene, in the order they were made.
		public static List<GameObject> ActiveObjects()
		{
			return objects.Where(go => go.inScene && go.activeInHierarchy).ToList();
		}

		public static void MoveMouse(float x, float y)
		{
			Input.mouse = new Vector3(x, y, 0f);
		}

		public static void PressMouse(int button)
		{
			pendingInput.Add(() => { Input.held[button] = true; Input.down[button] = true; });
		}

		public static void ReleaseMouse(int button)
		{
			pendingInput.Add(() => { Input.held[button] = false; Input.up[button] = true; });
		}

		public static void PressKey(KeyCode key)
		{
			pendingInput.Add(() => { Input.keysHeld.Add(key); Input.keysDown.Add(key); });
		}

		public static void ReleaseKey(KeyCode key)
		{
			pendingInput.Add(() => Input.keysHeld.Remove(key));
		}

		public static void Type(string text)
		{
			pendingInput.Add(() => Input.typed = text);
		}

		public static void Scroll(float amount)
		{
			pendingInput.Add(() => Input.scroll = amount);
		}

		// Opens a scene at once: the old scene's objects go (but those kept by DontDestroyOnLoad), the builder makes
		// the new ones, then they wake up.
		public static void LoadScene(string name)
		{
			Action build;
			if (!builders.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToList())
			{
				if (go.inScene && go.transform.parent == null && !go.keepOnLoad)
				{
					DestroyNow(go);
				}
			}
			pendingDestroys.RemoveAll(entry => entry.Key.destroyed);
			Application.loadedLevelName = name;
			if (SceneLoaded != null)
			{
				// SceneLoaded fires here, before the builder makes any new object, whereas Unity's
				// sceneLoaded comes after the new scene's Awake and OnEnable and before Start.
				SceneLoaded(name);
			}
			int first = nextOrder;
			using (Defer())
			{
				build();
			}
			Awaken(objects.Where(go => go.order >= first).ToList());
		}

		// One frame: input edges, Start, FixedUpdate, Update, coroutine steps, pending destroys, pending scene load.
		public static void RunFrame()
		{
			Array.Clear(Input.down, 0, 3);
			Array.Clear(Input.up, 0, 3);
			Input.keysDown.Clear();
			Input.typed = string.Empty;
			Input.scroll = 0f;
			foreach (Action apply in pendingInput)
			{
				apply();
			}
			pendingInput.Clear();
			Time.frames++;

			List<MonoBehaviour> current = scripts.ToList();
			foreach (MonoBehaviour s in current)
			{
				if (!s.started && s.awoken && Runs(s))
				{
					s.started = true;
					Call(s, "Start");
				}
			}
			foreach (MonoBehaviour s in current)
			{
				if (s.started && Runs(s))
				{
					// FixedUpdate runs exactly once a frame here, whereas Unity runs it on its
					// fixed timestep, zero or more times a frame.
					Call(s, "FixedUpdate");
				}
			}
			foreach (MonoBehaviour s in current)
			{
				if (s.started && Runs(s))
				{
					Call(s, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!Runs(c.owner, false) || !Step(c))
				{
					coroutines.Remove(c);
				}
			}
			float now = Time.realtimeSinceStartup + 0.0001f;
			foreach (KeyValuePair<Object, float> entry in pendingDestroys.ToList())
			{
				if (entry.Value <= now)
				{
					pendingDestroys.Remove(entry);
					DestroyNow(entry.Key);
				}
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				RunFrame();
			}
		}

		internal static void RequestScene(string name)
		{
			if (!builders.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingScene = name;
		}

		internal static int Register(GameObject go)
		{
			objects.Add(go);
			return NextOrder();
		}

		internal static int NextOrder()
		{
			return nextOrder++;
		}

		internal static IDisposable Defer()
		{
			deferring++;
			return new Deferral();
		}

		private sealed class Deferral : IDisposable
		{
			public void Dispose()
			{
				deferring--;
			}
		}

		internal static void ComponentAdded(Component component)
		{
			MonoBehaviour script = component as MonoBehaviour;
			if (script == null)
			{
				return;
			}
			scripts.Add(script);
			if (deferring == 0 && script.gameObject.inScene && script.gameObject.activeInHierarchy)
			{
				AwakeScript(script);
			}
		}

		internal static void Awaken(GameObject root)
		{
			List<GameObject> hierarchy = new List<GameObject>();
			Gather(root, hierarchy);
			Awaken(hierarchy);
		}

		private static void Awaken(List<GameObject> list)
		{
			if (deferring > 0)
			{
				return;
			}
			foreach (GameObject go in list)
			{
				foreach (MonoBehaviour script in go.ComponentsOf<MonoBehaviour>())
				{
					if (go.inScene && go.activeInHierarchy)
					{
						AwakeScript(script);
					}
				}
			}
		}

		private static void Gather(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Gather(go.transform.GetChild(i).gameObject, into);
			}
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (deferring > 0)
			{
				return;
			}
			List<GameObject> hierarchy = new List<GameObject>();
			GatherActive(go, hierarchy);
			foreach (GameObject g in hierarchy)
			{
				foreach (MonoBehaviour script in g.ComponentsOf<MonoBehaviour>())
				{
					if (!active)
					{
						DisableScript(script);
					}
					else if (!script.awoken)
					{
						AwakeScript(script);
					}
					else if (script.enabled)
					{
						EnableScript(script);
					}
				}
			}
		}

		private static void GatherActive(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			for (int i = 0; i < go.transform.childCount; i++)
			{
				GameObject child = go.transform.GetChild(i).gameObject;
				if (child.activeSelf)
				{
					GatherActive(child, into);
				}
			}
		}

		private static void AwakeScript(MonoBehaviour script)
		{
			if (script.awoken)
			{
				return;
			}
			script.awoken = true;
			Call(script, "Awake");
			if (script.enabled && !script.destroyed && script.gameObject.activeInHierarchy)
			{
				EnableScript(script);
			}
		}

		private static void EnableScript(MonoBehaviour script)
		{
			if (!script.onEnableCalled)
			{
				script.onEnableCalled = true;
				Call(script, "OnEnable");
			}
		}

		private static void DisableScript(MonoBehaviour script)
		{
			if (script.onEnableCalled)
			{
				script.onEnableCalled = false;
				Call(script, "OnDisable");
			}
		}

		private static bool Runs(MonoBehaviour script, bool needEnabled = true)
		{
			return !script.destroyed && (!needEnabled || script.enabled) && script.gameObject.inScene && script.gameObject.activeInHierarchy;
		}

		// Calls a message the script's class (or a base class) declares, public or private, as Unity does.
		private static void Call(MonoBehaviour script, string message)
		{
			MethodInfo method = Find(script.GetType(), message);
			if (method == null)
			{
				return;
			}
			object result;
			try
			{
				result = method.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return;
			}
			if (result is IEnumerator)
			{
				StartCoroutine(script, (IEnumerator)result);
			}
		}

		private static MethodInfo Find(System.Type type, string message)
		{
			string key = type.FullName + ":" + message;
			MethodInfo method;
			if (methods.TryGetValue(key, out method))
			{
				return method;
			}
			for (System.Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				if (method != null)
				{
					break;
				}
			}
			methods[key] = method;
			return method;
		}

		private static void Report(Exception e)
		{
			string trace = e.StackTrace ?? string.Empty;
			int end = trace.IndexOf('\n');
			// Logs only the first stack-trace line, where Unity's console shows the whole trace.
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + (end < 0 ? trace : trace.Substring(0, end)).Trim());
		}

		// The first step runs at once, then one step a frame; a coroutine ends with its object.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(owner, routine);
			if (Step(coroutine))
			{
				coroutines.Add(coroutine);
			}
			return coroutine;
		}

		private static bool Step(Coroutine coroutine)
		{
			try
			{
				return coroutine.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.realtimeSinceStartup + delay));
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component component = (Component)obj;
				Retire(component);
				component.gameObject.components.Remove(component);
				return;
			}
			List<GameObject> hierarchy = new List<GameObject>();
			Gather(go, hierarchy);
			foreach (GameObject g in hierarchy)
			{
				foreach (MonoBehaviour script in g.ComponentsOf<MonoBehaviour>())
				{
					DisableScript(script);
				}
			}
			foreach (GameObject g in hierarchy)
			{
				foreach (Component c in g.components.ToList())
				{
					Retire(c);
				}
				g.destroyed = true;
				objects.Remove(g);
			}
			go.transform.SetParentRaw(null);
		}

		private static void Retire(Component component)
		{
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null)
			{
				DisableScript(script);
				if (script.awoken)
				{
					Call(script, "OnDestroy");
				}
				scripts.Remove(script);
			}
			component.destroyed = true;
		}
	}
}
