// Stand-in for the Unity engine's script messaging: finds a MonoBehaviour's message method by name
// at any access level (as Unity does for Awake, Start, Update, OnClick...), calls it, and logs an
// exception thrown inside it instead of letting it stop the frame, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

		// The method `name` with `paramCount` parameters (0 or 1) declared on `type` or a base type.
		internal static MethodInfo FindMethod(Type type, string name, int paramCount)
		{
			var key = (type, name, paramCount);
			MethodInfo found;
			lock (s_Cache)
			{
				if (s_Cache.TryGetValue(key, out found)) return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(Flags))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					if (m.GetParameters().Length != paramCount) continue;
					found = m;
					break;
				}
				if (found != null) break;
			}
			lock (s_Cache)
			{
				s_Cache[key] = found;
			}
			return found;
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Engine.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Engine.LogException(e);
			}
			return null;
		}

		// Calls a parameterless message (Awake, Start, Update...). A Start that is a coroutine runs as one.
		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			if (m == null) return;
			object result = Invoke(mb, m, null);
			IEnumerator routine = result as IEnumerator;
			if (routine != null && !mb.m_Destroyed)
				mb.StartCoroutine(routine);
		}

		// Calls a parameterless message on any object (ScriptableObject.Awake...).
		internal static void CallOn(object target, string name)
		{
			MethodInfo m = FindMethod(target.GetType(), name, 0);
			if (m != null) Invoke(target, m, null);
		}

		// SendMessage to every MonoBehaviour of go; true when one had the method.
		internal static bool Send(GameObject go, string name, object value, bool includeDisabled)
		{
			if (go.m_Destroyed) return false;
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null || mb.m_Destroyed) continue;
				if (!includeDisabled && !mb.m_Enabled) continue;
				MethodInfo m = null;
				if (value != null)
				{
					m = FindMethod(mb.GetType(), name, 1);
					if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
						m = null;
					if (m == null) m = FindMethod(mb.GetType(), name, 0);
				}
				else
				{
					m = FindMethod(mb.GetType(), name, 0);
					if (m == null) m = FindMethod(mb.GetType(), name, 1);
				}
				if (m == null) continue;
				received = true;
				object[] args = null;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1)
				{
					object arg = value;
					if (arg == null && ps[0].ParameterType.IsValueType)
						arg = Activator.CreateInstance(ps[0].ParameterType);
					args = new object[] { arg };
				}
				object result = Invoke(mb, m, args);
				IEnumerator routine = result as IEnumerator;
				if (routine != null && !mb.m_Destroyed && mb.m_GameObject.IsLive)
					mb.StartCoroutine(routine);
			}
			return received;
		}
	}
}
