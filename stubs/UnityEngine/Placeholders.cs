// Stand-in for the content of the project's prefabs and scene files, which are engine assets the
// project does not have. A placeholder GameObject (made by Resources.Load for a missing prefab, by
// Engine.CreatePlaceholder, or as a child of a placeholder) carries the project's MonoBehaviour of
// its name if there is one; Find creates its missing children and GetComponent adds a missing
// concrete component; a project script added to it gets each null serialized field of a Component
// or GameObject type (public or [SerializeField], not [HideInInspector] / [NonSerialized]) set to a
// placeholder child named after the field, carrying that component: what the prefab would hold.
// Arrays and lists stay as they are.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Placeholders
	{
		const int MaxDepth = 8;
		const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		static int s_AssemblyCount;
		static bool s_ReferencesLoaded;
		static readonly List<Type> s_Filling = new List<Type>();

		// script: the name of the MonoBehaviour it carries when that is not its own name.
		internal static GameObject NewObject(string name, bool asset, string script = null)
		{
			GameObject go = new GameObject(name);
			go.m_Placeholder = true;
			go.m_IsAsset = asset;
			Type type = FindBehaviourType(script ?? name);
			if (type != null)
				go.AddComponent(type);
			return go;
		}

		internal static Transform CreateChild(Transform parent, string name)
		{
			GameObject go = new GameObject(name);
			go.m_Placeholder = true;
			go.layer = parent.m_GameObject.layer;
			go.m_Transform.AttachRaw(parent);
			return go.m_Transform;
		}

		// The type GetComponent(type) adds on a placeholder, or null when it can't be added.
		internal static Type ConcreteTypeFor(Type type)
		{
			if (type == typeof(Renderer)) return typeof(MeshRenderer);
			if (type == typeof(Collider)) return typeof(BoxCollider);
			return IsAddable(type) ? type : null;
		}

		internal static bool IsAddable(Type type)
		{
			return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface
				&& !type.ContainsGenericParameters && type != typeof(Component) && type != typeof(Behaviour)
				&& type != typeof(MonoBehaviour) && type != typeof(Transform) && type != typeof(Renderer)
				&& type != typeof(Collider);
		}

		// The project's MonoBehaviour with this simple name (searched in every loaded assembly,
		// the project's before the stand-ins), or null.
		internal static Type FindBehaviourType(string name)
		{
			return FindType(name, typeof(MonoBehaviour));
		}

		// A concrete type with this simple name deriving from baseType, or null.
		internal static Type FindType(string name, Type baseType)
		{
			if (string.IsNullOrEmpty(name)) return null;
			string key = baseType.Name + ":" + name;
			lock (s_Types)
			{
				Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
				if (assemblies.Length != s_AssemblyCount)
				{
					// New assemblies may hold the type: forget earlier misses.
					List<string> misses = new List<string>();
					foreach (KeyValuePair<string, Type> pair in s_Types)
					{
						if (pair.Value == null) misses.Add(pair.Key);
					}
					foreach (string miss in misses) s_Types.Remove(miss);
					s_AssemblyCount = assemblies.Length;
				}
				Type found;
				if (s_Types.TryGetValue(key, out found)) return found;
				found = Search(assemblies, name, baseType);
				if (found == null && !s_ReferencesLoaded)
				{
					s_ReferencesLoaded = true;
					LoadReferencedAssemblies();
					assemblies = AppDomain.CurrentDomain.GetAssemblies();
					s_AssemblyCount = assemblies.Length;
					found = Search(assemblies, name, baseType);
				}
				s_Types[key] = found;
				return found;
			}
		}

		static Type Search(Assembly[] assemblies, string name, Type baseType)
		{
			Type standIn = null;
			foreach (Assembly a in assemblies)
			{
				if (a.IsDynamic) continue;
				string an = a.GetName().Name;
				if (an.StartsWith("System") || an.StartsWith("Microsoft") || an == "mscorlib" || an == "netstandard")
					continue;
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t == null || t.Name != name || t.IsAbstract || t.ContainsGenericParameters) continue;
					if (!baseType.IsAssignableFrom(t)) continue;
					if (a == typeof(MonoBehaviour).Assembly)
					{
						standIn = t;
						continue;
					}
					return t;
				}
			}
			return standIn;
		}

		// The project's assembly may not be loaded yet when the host asks first.
		static void LoadReferencedAssemblies()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			if (entry == null) return;
			foreach (AssemblyName n in entry.GetReferencedAssemblies())
			{
				try
				{
					Assembly.Load(n);
				}
				catch (Exception)
				{
				}
			}
		}

		// Sets the null serialized Component / GameObject fields of a project script added to a
		// placeholder to placeholder children named after the fields.
		internal static void FillSerializedFields(Component c)
		{
			// Bounds the fills nested in this one (a field's component filling its own fields), not
			// the object's depth in the scene: a prefab cloned deep under a screen is filled as well.
			if (s_Filling.Count >= MaxDepth) return;
			Engine.BeginDefer();
			s_Filling.Add(c.GetType());
			try
			{
				for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				{
					if (t.Assembly == typeof(Component).Assembly) continue;
					foreach (FieldInfo f in t.GetFields(FieldFlags))
						FillField(c, f);
				}
			}
			finally
			{
				s_Filling.RemoveAt(s_Filling.Count - 1);
				Engine.EndDefer();
			}
		}

		// As Unity's serializer does for a new script: serialized array and List fields left null
		// become empty.
		internal static void InitSerializedCollections(Component c)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				if (t.Assembly == typeof(Component).Assembly) continue;
				foreach (FieldInfo f in t.GetFields(FieldFlags))
				{
					if (f.DeclaringType != t || !Cloner.IsSerializedField(f) || f.GetValue(c) != null) continue;
					Type ft = f.FieldType;
					if (ft.IsArray && ft.GetArrayRank() == 1)
						f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
						f.SetValue(c, Activator.CreateInstance(ft));
				}
			}
		}

		static void FillField(Component c, FieldInfo f)
		{
			if (!Cloner.IsSerializedField(f) || f.IsDefined(typeof(HideInInspector), true)) return;
			Type ft = f.FieldType;
			bool isGameObject = ft == typeof(GameObject);
			bool isTransform = ft == typeof(Transform);
			if (!isGameObject && !typeof(Component).IsAssignableFrom(ft)) return;
			Object current = f.GetValue(c) as Object;
			if ((object)current != null && !current.m_Destroyed) return;
			Type concrete = null;
			if (!isGameObject && !isTransform)
			{
				concrete = ConcreteTypeFor(ft);
				if (concrete == null) return;
				// A type that holds itself (directly or through the types being filled) would never end.
				if (s_Filling.Contains(concrete)) return;
			}
			Transform parent = c.m_GameObject.m_Transform;
			Transform child = null;
			foreach (Transform existing in parent.m_Children)
			{
				if (existing.name == f.Name && !existing.m_GameObject.m_Destroyed)
				{
					child = existing;
					break;
				}
			}
			if ((object)child == null)
				child = CreateChild(parent, f.Name);
			object value;
			if (isGameObject) value = child.m_GameObject;
			else if (isTransform) value = child;
			else value = child.m_GameObject.GetOrAddComponent(concrete);
			if (value != null) f.SetValue(c, value);
		}
	}
}
