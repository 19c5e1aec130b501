// Stand-in for the part of the Unity engine's player loop that runs MonoBehaviour.Invoke and
// coroutines. Engine.RunFrame calls it: invokes and coroutines waiting on
// null / WaitForSeconds / a nested Coroutine or IEnumerator / WWW (CustomYieldInstruction) /
// AsyncOperation resume after Update; those waiting on WaitForEndOfFrame at the frame's end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scheduler
	{
		const int WaitNextFrame = 0;
		const int WaitTime = 1;
		const int WaitEndOfFrame = 2;
		const int WaitChild = 3;
		const int WaitAsync = 4;
		const int WaitCustom = 5;

		sealed class InvokeEntry
		{
			public MonoBehaviour Target;
			public string Method;
			public float Time;
			public bool Cancelled;
		}

		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();

		internal static void Clear()
		{
			foreach (Coroutine co in s_Coroutines) co.m_Done = true;
			s_Coroutines.Clear();
			s_Invokes.Clear();
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour target, string method, float time)
		{
			if (target.m_Destroyed) return;
			InvokeEntry e = new InvokeEntry();
			e.Target = target;
			e.Method = method;
			e.Time = UnityEngine.Time.time + (time < 0f ? 0f : time);
			s_Invokes.Add(e);
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			foreach (InvokeEntry e in s_Invokes)
			{
				if ((object)e.Target == (object)target && (method == null || e.Method == method))
					e.Cancelled = true;
			}
		}

		internal static void RunInvokes()
		{
			List<InvokeEntry> due = new List<InvokeEntry>();
			foreach (InvokeEntry e in s_Invokes)
			{
				if (!e.Cancelled && UnityEngine.Time.time >= e.Time)
					due.Add(e);
			}
			due.Sort((a, b) => a.Time.CompareTo(b.Time));
			foreach (InvokeEntry e in due)
			{
				if (e.Cancelled) continue;
				if (e.Target.m_Destroyed)
				{
					e.Cancelled = true;
					continue;
				}
				e.Cancelled = true;
				MethodInfo m = Messages.FindMethod(e.Target.GetType(), e.Method, 0);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.Target.GetType().Name + "." + e.Method + " couldn't be called.");
					continue;
				}
				Messages.Invoke(e.Target, m, null);
			}
			s_Invokes.RemoveAll(x => x.Cancelled);
		}

		// ---- coroutines ----

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.m_Destroyed || (object)owner.m_GameObject == null || !owner.m_GameObject.IsLive)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			return StartUnchecked(owner, routine);
		}

		static Coroutine StartUnchecked(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			if (co.m_Done) return;
			bool more;
			try
			{
				more = co.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				co.m_Done = true;
				Engine.LogException(e);
				return;
			}
			if (co.m_Done) return;
			if (!more)
			{
				co.m_Done = true;
				return;
			}
			object y = co.m_Routine.Current;
			int frame = UnityEngine.Time.frameCount;
			co.m_WaitObject = y;
			co.m_YieldFrame = frame + 1;
			if (y == null)
			{
				co.m_WaitKind = WaitNextFrame;
			}
			else if (y is WaitForSeconds)
			{
				co.m_WaitKind = WaitTime;
				co.m_ResumeTime = UnityEngine.Time.time + ((WaitForSeconds)y).m_Seconds;
			}
			else if (y is WaitForEndOfFrame)
			{
				co.m_WaitKind = WaitEndOfFrame;
				if (Engine.s_InFrame && !Engine.s_InEndOfFrame) co.m_YieldFrame = frame;
			}
			else if (y is Coroutine)
			{
				co.m_WaitKind = WaitChild;
			}
			else if (y is CustomYieldInstruction)
			{
				co.m_WaitKind = WaitCustom;
			}
			else if (y is IEnumerator)
			{
				co.m_WaitKind = WaitChild;
				co.m_WaitObject = StartUnchecked(co.m_Owner, (IEnumerator)y);
			}
			else if (y is AsyncOperation)
			{
				co.m_WaitKind = WaitAsync;
			}
			else
			{
				co.m_WaitKind = WaitNextFrame;
			}
		}

		internal static void RunCoroutines(bool endOfFrame)
		{
			Coroutine[] snapshot = s_Coroutines.ToArray();
			int frame = UnityEngine.Time.frameCount;
			foreach (Coroutine co in snapshot)
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.IsLive)
				{
					co.m_Done = true;
					continue;
				}
				if (endOfFrame != (co.m_WaitKind == WaitEndOfFrame)) continue;
				if (frame < co.m_YieldFrame) continue;
				bool ready;
				switch (co.m_WaitKind)
				{
					case WaitTime:
						ready = UnityEngine.Time.time >= co.m_ResumeTime;
						break;
					case WaitChild:
						Coroutine child = co.m_WaitObject as Coroutine;
						ready = child == null || child.m_Done;
						break;
					case WaitAsync:
						ready = ((AsyncOperation)co.m_WaitObject).isDone;
						break;
					case WaitCustom:
						try
						{
							ready = !((CustomYieldInstruction)co.m_WaitObject).keepWaiting;
						}
						catch (Exception e)
						{
							Engine.LogException(e);
							co.m_Done = true;
							continue;
						}
						break;
					default:
						ready = true;
						break;
				}
				if (ready) Step(co);
			}
			s_Coroutines.RemoveAll(x => x.m_Done);
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_Coroutines)
			{
				if ((object)co.m_Owner == (object)owner)
					co.m_Done = true;
			}
		}

		internal static void OnDestroyed(MonoBehaviour owner)
		{
			StopAll(owner);
			CancelInvoke(owner, null);
		}
	}
}
