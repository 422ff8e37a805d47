// Stand-in for the Unity engine: GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keepOnLoad;
		internal bool isTemplate;
		internal readonly int order;
		private readonly Transform transformValue;

		public int layer { get; set; }

		public GameObject(string name)
		{
			this.name = name;
			order = Engine.Register(this);
			transformValue = new Transform();
			Attach(transformValue);
		}

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transformValue; t != null; t = t.parent)
				{
					if (!t.gameObject.activeSelfValue)
					{
						return false;
					}
				}
				return true;
			}
		}

		// In the running scene: not destroyed, and not a prefab template (or under one).
		internal bool inScene { get { return !destroyed && !transformValue.root.gameObject.isTemplate; } }

		public void SetActive(bool value)
		{
			if (activeSelfValue == value)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			activeSelfValue = value;
			if (wasActive != activeInHierarchy && inScene)
			{
				Engine.ActivationChanged(this, value);
			}
		}

		private void Attach(Component component)
		{
			component.gameObjectValue = this;
			components.Add(component);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			Serialization.FillDefaults(component);
			Attach(component);
			Engine.ComponentAdded(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		internal List<T> ComponentsOf<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
				{
					found.Add((T)(object)c);
				}
			}
			return found;
		}

		public T GetComponentInChildren<T>()
		{
			foreach (T found in Collect<T>(this, true))
			{
				return found;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return Collect<T>(this, false).ToArray();
		}

		private static List<T> Collect<T>(GameObject go, bool first)
		{
			List<T> found = new List<T>();
			Collect(go, found, first);
			return found;
		}

		private static void Collect<T>(GameObject go, List<T> found, bool first)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components)
			{
				if (c is T && !c.destroyed)
				{
					found.Add((T)(object)c);
					if (first)
					{
						return;
					}
				}
			}
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Collect(go.transform.GetChild(i).gameObject, found, first);
				if (first && found.Count > 0)
				{
					return;
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectValue;

		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }
		public Renderer renderer { get { return gameObjectValue.renderer; } }
		public AudioSource audio { get { return gameObjectValue.audio; } }

		public override string name
		{
			get { return gameObjectValue.name; }
			set { gameObjectValue.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObjectValue.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObjectValue.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		private bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			// Only the flag is stored in this stub. In Unity, changing enabled on a MonoBehaviour
			// of an active object calls its OnEnable or OnDisable.
			set { m_Enabled = value; }
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool onEnableCalled;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}
}
