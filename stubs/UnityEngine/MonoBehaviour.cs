// Stand-in for the Unity engine's MonoBehaviour: the base of scripts. Its message methods (Awake,
// OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnClick...) are found by name through
// reflection at any access level and called by the in-memory frame loop (Engine.cs). Invoke and
// coroutines are run by the loop too (Scheduler.cs).
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_EnableCalled;
		internal bool m_Started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// ---- Invoke ----

		public void Invoke(string methodName, float time)
		{
			Scheduler.AddInvoke(this, methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			Scheduler.CancelInvoke(this, methodName);
		}

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			return Scheduler.Start(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.m_Done = true;
		}

		public void StopAllCoroutines()
		{
			Scheduler.StopAll(this);
		}
	}
}
