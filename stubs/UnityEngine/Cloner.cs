// Stand-in for the Unity engine's Object.Instantiate: a deep copy of a GameObject hierarchy and
// all its components. Fields are copied as Unity's serializer does: for the project's scripts the
// serialized fields (public and not [NonSerialized], or [SerializeField]); for the engine / NGUI
// stand-in types (which hold what the native engine would) every field. Lists, arrays and
// [Serializable] classes are copied deeply; references to objects inside the copied hierarchy
// point at the copies, references outside it stay. Other fields (dictionaries, delegates, caches)
// keep the values the constructor gave them. Awake/OnEnable run for the live copies once the whole copy is built.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		sealed class RefComparer : IEqualityComparer<object>
		{
			public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
			public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
		}

		internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null || original.m_Destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");

			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if ((object)srcGo == null && (object)srcComp == null)
			{
				Object copy = CloneAsset(original);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			if ((object)srcGo == null) srcGo = srcComp.m_GameObject;

			Dictionary<object, object> map = new Dictionary<object, object>(new RefComparer());
			GameObject root = CopyHierarchy(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				Component from = pair.Key as Component;
				if ((object)from != null && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			}

			Transform rt = root.m_Transform;
			Transform st = srcGo.m_Transform;
			if ((object)parent != null)
			{
				rt.AttachRaw(parent);
				if (worldPositionStays)
				{
					// Only position and rotation are carried over to world space, and the local
					// scale stays as copied, so under a scaled parent the copy's world size
					// changes; Unity's instantiate in world space also keeps the world scale.
					rt.position = st.position;
					rt.rotation = st.rotation;
				}
			}
			if (position.HasValue) rt.position = position.Value;
			if (rotation.HasValue) rt.rotation = rotation.Value;

			Engine.SyncTree(root);
			if ((object)srcComp != null)
				return (Object)map[srcComp];
			return root;
		}

		static GameObject CopyHierarchy(GameObject src, Dictionary<object, object> map)
		{
			GameObject dst = new GameObject(src.name);
			map[src] = dst;
			map[src.m_Transform] = dst.m_Transform;
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.m_Placeholder = src.m_Placeholder;
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.isStatic = src.isStatic;
			dst.hideFlags = src.hideFlags;
			Transform st = src.m_Transform;
			Transform dt = dst.m_Transform;
			dt.localPosition = st.localPosition;
			dt.localRotation = st.localRotation;
			dt.localScale = st.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c.m_Destroyed || c is Transform) continue;
				Component copy = Engine.CreateComponent(c.GetType());
				copy.m_GameObject = dst;
				Behaviour b = c as Behaviour;
				if ((object)b != null) ((Behaviour)copy).m_Enabled = b.m_Enabled;
				dst.m_Components.Add(copy);
				Engine.Register(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.m_Children)
			{
				if (child.m_GameObject.m_Destroyed) continue;
				GameObject childCopy = CopyHierarchy(child.m_GameObject, map);
				childCopy.m_Transform.AttachRaw(dt);
			}
			return dst;
		}

		// Copies an asset that is not part of a hierarchy (Material, ScriptableObject, Texture...).
		static Object CloneAsset(Object original)
		{
			if (original is Material)
				return new Material((Material)original);
			Object copy;
			try
			{
				copy = (Object)Activator.CreateInstance(original.GetType(), true);
			}
			catch (Exception)
			{
				copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
			}
			CopyFields(original, copy, new Dictionary<object, object>(new RefComparer()));
			return copy;
		}

		static bool IsStandIn(Type t)
		{
			return t.Assembly == typeof(Object).Assembly;
		}

		static FieldInfo[] FieldsOf(Type type)
		{
			lock (s_Fields)
			{
				FieldInfo[] cached;
				if (s_Fields.TryGetValue(type, out cached)) return cached;
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				{
					if (t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
						|| t == typeof(Transform) || t == typeof(GameObject))
						break;
					bool standIn = IsStandIn(t);
					foreach (FieldInfo f in t.GetFields(FieldFlags))
					{
						if (f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
						if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
						if (!standIn && !IsSerializedField(f)) continue;
						list.Add(f);
					}
				}
				cached = list.ToArray();
				s_Fields[type] = cached;
				return cached;
			}
		}

		internal static bool IsSerializedField(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in FieldsOf(from.GetType()))
			{
				object value = f.GetValue(from);
				bool ok;
				object copy = CopyValue(value, map, 0, out ok);
				if (ok) f.SetValue(to, copy);
			}
		}

		// The copy of one field value; ok = false when Unity would not serialize it (the field then
		// keeps the constructor's value).
		static object CopyValue(object value, Dictionary<object, object> map, int depth, out bool ok)
		{
			ok = true;
			// A null field is copied as null, even when it holds a List, an array or a
			// [Serializable] class; Unity's serializer gives such a field a new empty or default
			// instance instead.
			if (value == null) return null;
			Object uo = value as Object;
			if ((object)uo != null)
			{
				object mapped;
				if (map.TryGetValue(uo, out mapped)) return mapped;
				return uo;
			}
			// The copy takes the value's runtime type, so a subclass held in a field declared as
			// its base type stays that subclass; Unity's serializer, without [SerializeReference],
			// rebuilds it as the declared type.
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string || value is decimal)
				return value;
			if (depth > 10)
			{
				ok = false;
				return null;
			}
			if (type.IsArray)
			{
				Array src = (Array)value;
				if (src.Rank != 1)
				{
					ok = false;
					return null;
				}
				Array dst = Array.CreateInstance(type.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					bool eok;
					object e = CopyValue(src.GetValue(i), map, depth + 1, out eok);
					dst.SetValue(eok ? e : src.GetValue(i), i);
				}
				return dst;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)value;
				IList dst = (IList)Activator.CreateInstance(type);
				foreach (object item in src)
				{
					bool eok;
					object e = CopyValue(item, map, depth + 1, out eok);
					dst.Add(eok ? e : item);
				}
				return dst;
			}
			// Every struct is copied with all of its fields, whether or not it is [Serializable]
			// and whether or not the fields are public; Unity copies only its own structs and
			// [Serializable] ones, and of those only the public or [SerializeField] fields.
			if (type.IsValueType)
			{
				if (IsPlainValue(type)) return value;
				object boxed = RuntimeHelpers.GetUninitializedObject(type);
				CopyMembers(value, boxed, map, depth);
				return boxed;
			}
			bool serializable = type.IsDefined(typeof(SerializableAttribute), false)
				&& (type.Namespace == null || !type.Namespace.StartsWith("System"));
			if (serializable || IsStandIn(type))
			{
				if (type.IsAbstract || typeof(Delegate).IsAssignableFrom(type))
				{
					ok = false;
					return null;
				}
				object copy;
				try
				{
					copy = Activator.CreateInstance(type, true);
				}
				catch (Exception)
				{
					copy = RuntimeHelpers.GetUninitializedObject(type);
				}
				CopyMembers(value, copy, map, depth);
				return copy;
			}
			ok = false;
			return null;
		}

		static void CopyMembers(object from, object to, Dictionary<object, object> map, int depth)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			{
				bool standIn = IsStandIn(t);
				foreach (FieldInfo f in t.GetFields(FieldFlags))
				{
					if (f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (!standIn && !t.IsValueType && !IsSerializedField(f)) continue;
					bool ok;
					object copy = CopyValue(f.GetValue(from), map, depth + 1, out ok);
					if (ok) f.SetValue(to, copy);
				}
			}
		}

		static readonly Dictionary<Type, bool> s_Plain = new Dictionary<Type, bool>();

		// A struct with no reference-type fields (Vector3, Color...): copied as a value.
		static bool IsPlainValue(Type type)
		{
			lock (s_Plain)
			{
				bool plain;
				if (s_Plain.TryGetValue(type, out plain)) return plain;
				s_Plain[type] = true;
				plain = true;
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					Type ft = f.FieldType;
					if (!(ft.IsPrimitive || ft.IsEnum || (ft.IsValueType && IsPlainValue(ft))))
					{
						plain = false;
						break;
					}
				}
				s_Plain[type] = plain;
				return plain;
			}
		}
	}
}
