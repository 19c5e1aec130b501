// Stand-in for the Unity engine's UnityEngine.Object: the base of every engine object. Holds the
// name and instance id; a destroyed object compares equal to null (overloaded ==, implicit bool),
// as in Unity. Destroy / DestroyImmediate / DontDestroyOnLoad / Instantiate / FindObjectOfType are
// carried out by the in-memory engine (Engine.cs, Cloner.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only None is declared here, while Unity's HideFlags also has HideInHierarchy, DontSave and
	/// other flags; the hideFlags property below just stores the value.
	/// </summary>
	[Flags]
	public enum HideFlags
	{
		None = 0
	}

	public class Object
	{
		static int s_NextInstanceID;

		internal readonly int m_InstanceID;
		internal bool m_Destroyed;
		string m_Name = string.Empty;

		public Object()
		{
			m_InstanceID = System.Threading.Interlocked.Increment(ref s_NextInstanceID);
		}

		public string name
		{
			get { return GetNameInternal(); }
			set { SetNameInternal(value); }
		}

		internal virtual string GetNameInternal() { return m_Name; }
		internal virtual void SetNameInternal(string value) { m_Name = value ?? string.Empty; }

		public HideFlags hideFlags { get; set; }

		public override int GetHashCode() { return m_InstanceID; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null && !(other is Object))
				return false;
			return CompareBaseObjects(this, o);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		static bool CompareBaseObjects(Object lhs, Object rhs)
		{
			bool lhsNull = (object)lhs == null || lhs.m_Destroyed;
			bool rhsNull = (object)rhs == null || rhs.m_Destroyed;
			if (lhsNull && rhsNull) return true;
			if (lhsNull || rhsNull) return false;
			return ReferenceEquals(lhs, rhs);
		}

		public static implicit operator bool(Object exists)
		{
			return !CompareBaseObjects(exists, null);
		}

		public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }

		public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }

		// ---- destruction ----

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if ((object)obj == null || obj.m_Destroyed) return;
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			DestroyImmediate(obj, false);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if ((object)obj == null || obj.m_Destroyed) return;
			// allowDestroyingAssets is ignored: Unity refuses to destroy an asset unless it is
			// true, while this stub destroys any object it is given.
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if ((object)target == null || target.m_Destroyed) return;
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component)
				go = ((Component)target).gameObject;
			if ((object)go != null)
				go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		// ---- instantiation ----

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Instantiate(original, null, false, null, null);
		}

		// ---- finding ----

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			// Active, loaded objects only, as in Unity: components on active scene objects.
			List<Object> result = new List<Object>();
			foreach (GameObject go in Engine.LiveGameObjects())
			{
				if (type.IsAssignableFrom(typeof(GameObject)))
				{
					result.Add(go);
					continue;
				}
				foreach (Component c in go.m_Components)
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
						result.Add(c);
				}
			}
			return result.ToArray();
		}
	}
}
