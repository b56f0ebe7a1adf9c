// Stand-in for the Unity engine: game objects, their components, activation and messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly List<Component> Components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Host.Objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform
		{
			get { return (Transform)Components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
			{
				return;
			}
			List<GameObject> subtree = transform.Subtree().Select(t => t.gameObject).ToList();
			List<bool> before = subtree.Select(go => go.activeInHierarchy).ToList();
			activeSelf = value;
			for (int i = 0; i < subtree.Count; i++)
			{
				if (before[i] != subtree[i].activeInHierarchy)
				{
					foreach (Component c in subtree[i].Components.ToList())
					{
						if (value)
						{
							c.Activate();
						}
						else
						{
							c.Deactivate();
						}
					}
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type required in require.Types.Where(t => GetComponent(t) == null))
				{
					AddComponent(required);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			Components.Add(component);
			if (activeInHierarchy)
			{
				component.Activate();
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return Components.FirstOrDefault(type.IsInstanceOfType);
		}

		public static GameObject Find(string name)
		{
			// Unity also accepts a path such as "Parent/Child" here; this stub compares only the
			// object's own name.
			return Host.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any string works as a tag here; Unity throws for a tag that is not defined in its
			// tag list.
			return Host.Objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>
		/// In Unity, SendMessage by default logs an error when no script has the method; here such
		/// a message is silently dropped.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in Components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Message(methodName, value == null ? new object[0] : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return transform.Subtree().Where(t => t == transform || t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.Components.OfType<T>()).ToArray();
		}

		internal virtual void Activate()
		{
		}

		internal virtual void Deactivate()
		{
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				isEnabled = value;
				if (gameObject != null && gameObject.activeInHierarchy)
				{
					OnEnabledChanged();
				}
			}
		}

		internal virtual void OnEnabledChanged()
		{
		}
	}

	public class MonoBehaviour : Behaviour
	{
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private bool awoken;
		internal bool started;

		internal override void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Message("Awake");
			}
			if (enabled)
			{
				Message("OnEnable");
			}
		}

		internal override void Deactivate()
		{
			if (enabled)
			{
				Message("OnDisable");
			}
			Host.StopCoroutines(this);
		}

		internal override void OnEnabledChanged()
		{
			Message(enabled ? "OnEnable" : "OnDisable");
		}

		public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		// Calls a message method by name, private ones too; an IEnumerator one starts as a coroutine.
		// Returns false when this script has no such method.
		internal bool Message(string methodName, params object[] args)
		{
			MethodInfo method = FindMethod(GetType(), methodName);
			if (method == null)
			{
				return false;
			}
			try
			{
				object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
				if (result is System.Collections.IEnumerator routine)
				{
					StartCoroutine(routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		internal static MethodInfo FindMethod(Type type, string methodName)
		{
			MethodInfo method;
			if (!methods.TryGetValue((type, methodName), out method))
			{
				for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName);
				}
				methods[(type, methodName)] = method;
			}
			return method;
		}
	}
}
