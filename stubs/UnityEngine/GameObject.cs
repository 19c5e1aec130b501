// Stand-in for the Unity engine's GameObject: name, layer, tag, active state, its components
// (Transform first), component lookup in itself / children / parents, SendMessage, and the static
// Find over the active scene objects.
// A "placeholder" object (one made by Resources.Load for an asset the project doesn't have, its
// children and its copies) creates a missing child on Find and adds a missing concrete component
// on GetComponent: what the prefab would have held. Objects made with new GameObject() do not.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;            // a loaded asset (prefab): out of the scene, no messages
		internal bool m_Placeholder;        // stands for an asset the project doesn't have
		internal bool m_DontDestroyOnLoad;  // meaningful on roots
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, null) { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Engine.Register(this);
			if (components != null)
			{
				foreach (Type t in components)
					AddComponent(t);
			}
		}

		public Transform transform { get { return m_Transform; } }

		public GameObject gameObject { get { return this; } }

		public int layer { get; set; }

		public bool isStatic { get; set; }

		public string tag
		{
			get { return m_Tag; }
			set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
		}

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!m_ActiveSelf) return false;
				Transform p = m_Transform.m_Parent;
				return (object)p == null || p.m_GameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (m_Destroyed || m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			Engine.SyncTree(this);
		}

		// In the scene (not an asset), alive and active in the hierarchy: messages are sent.
		internal bool IsLive
		{
			get { return !m_Destroyed && activeInHierarchy && !m_Transform.root.m_GameObject.m_IsAsset; }
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (m_Destroyed || componentType == null) return null;
			if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType.IsInterface
				|| componentType == typeof(Transform))
			{
				Debug.LogError("AddComponent: cannot add a component of type " + componentType.Name + " to " + name);
				return null;
			}
			Component c = Engine.CreateComponent(componentType);
			c.m_GameObject = this;
			Placeholders.InitSerializedCollections(c);
			m_Components.Add(c);
			Engine.Register(c);
			if (m_Placeholder)
			{
				Placeholders.FillSerializedFields(c);
				Engine.SyncTree(this);
			}
			else
			{
				Engine.SyncComponent(c);
			}
			return c;
		}

		internal Component FindComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		// Component lookup on this object; a placeholder adds what it lacks.
		internal Component GetOrAddComponent(Type type)
		{
			Component c = FindComponent(type);
			if ((object)c == null && m_Placeholder && !m_Destroyed)
			{
				Type concrete = Placeholders.ConcreteTypeFor(type);
				if (concrete != null)
					c = AddComponent(concrete);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetOrAddComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			GetComponents(list);
			return list.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c is T)
					results.Add((T)(object)c);
			}
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T), false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		}

		// As in Unity, the object itself is searched even while inactive (the shipped code clones a
		// screen, switches it off and then finds its script this way); includeInactive is for children.
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			Component found = FindComponent(type);
			if ((object)found == null) found = FindInChildren(this, type, includeInactive);
			if ((object)found == null && m_Placeholder && (includeInactive || activeInHierarchy))
				found = GetOrAddComponent(type);
			return found;
		}

		static Component FindInChildren(GameObject go, Type type, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return null;
			Component c = go.FindComponent(type);
			if ((object)c != null) return c;
			foreach (Transform child in go.m_Transform.m_Children)
			{
				c = FindInChildren(child.m_GameObject, type, includeInactive);
				if ((object)c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			GetComponentsInChildren(includeInactive, list);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			CollectInChildren(this, includeInactive, results);
		}

		static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> results)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_Components)
			{
				if (!c.m_Destroyed && c is T)
					results.Add((T)(object)c);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				CollectInChildren(child.m_GameObject, includeInactive, results);
		}

		public T GetComponentInParent<T>()
		{
			return (T)(object)GetComponentInParent(typeof(T), false);
		}

		public Component GetComponentInParent(Type type, bool includeInactive)
		{
			for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
			{
				if (!includeInactive && !t.m_GameObject.activeInHierarchy) continue;
				Component c = t.m_GameObject.FindComponent(type);
				if ((object)c != null) return c;
			}
			return null;
		}

		// ---- messages ----

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Messages.Send(this, methodName, value, true) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// ---- finding ----

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rootOnly = name[0] == '/';
			string path = rootOnly ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? null : path.Substring(slash + 1);
			foreach (GameObject go in Engine.LiveGameObjects())
			{
				if (go.name != first) continue;
				if (rootOnly && (object)go.m_Transform.m_Parent != null) continue;
				if (rest == null) return go;
				Transform t = go.m_Transform.Find(rest);
				if ((object)t != null && t.m_GameObject.activeInHierarchy)
					return t.m_GameObject;
			}
			return null;
		}
	}
}
