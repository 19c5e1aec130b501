// Stand-in for the Unity engine's MonoBehaviour: the base of scripts. Its message methods (Awake,
// OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnClick...) are found by name through
// reflection at any access level and called by the in-memory frame loop (Engine.cs). Invoke /
// InvokeRepeating and coroutines are run by the loop too (Scheduler.cs).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_EnableCalled;
		internal bool m_Started;

		public bool useGUILayout { get; set; }

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// ---- Invoke ----

		public void Invoke(string methodName, float time)
		{
			Scheduler.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if (repeatRate <= 0.00001f && repeatRate != 0f)
				throw new UnityException("Invoke repeat rate has to be larger than 0.00001F");
			Scheduler.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Scheduler.CancelInvoke(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			Scheduler.CancelInvoke(this, methodName);
		}

		public bool IsInvoking()
		{
			return Scheduler.IsInvoking(this, null);
		}

		public bool IsInvoking(string methodName)
		{
			return Scheduler.IsInvoking(this, methodName);
		}

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
				throw new NullReferenceException("routine is null");
			return Scheduler.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			if (m == null && value == null)
				m = Messages.FindMethod(GetType(), methodName, 1);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			IEnumerator routine = (IEnumerator)m.Invoke(this, args);
			return Scheduler.Start(this, routine, methodName);
		}

		[Obsolete("StartCoroutine_Auto has been deprecated. Use StartCoroutine instead")]
		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Scheduler.Stop(this, routine, null, null);
		}

		public void StopCoroutine(Coroutine routine)
		{
			Scheduler.Stop(this, null, routine, null);
		}

		public void StopCoroutine(string methodName)
		{
			Scheduler.Stop(this, null, null, methodName);
		}

		public void StopAllCoroutines()
		{
			Scheduler.StopAll(this);
		}
	}
}
