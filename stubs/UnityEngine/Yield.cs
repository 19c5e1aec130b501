// Stand-in for the Unity engine's coroutine yield types: YieldInstruction, WaitForSeconds,
// WaitForSecondsRealtime, WaitForEndOfFrame, WaitForFixedUpdate, CustomYieldInstruction,
// WaitUntil / WaitWhile, Coroutine and AsyncOperation. The frame loop (Scheduler.cs) reads them.
using System;
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext() { return keepWaiting; }

		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_WaitUntil = -1f;

		public WaitForSecondsRealtime(float time)
		{
			waitTime = time;
		}

		public float waitTime { get; set; }

		public override bool keepWaiting
		{
			get
			{
				if (m_WaitUntil < 0f)
					m_WaitUntil = Time.realtimeSinceStartup + waitTime;
				bool wait = Time.realtimeSinceStartup < m_WaitUntil;
				if (!wait) m_WaitUntil = -1f;
				return wait;
			}
		}

		public override void Reset()
		{
			m_WaitUntil = -1f;
		}
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;

		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }

		public override bool keepWaiting { get { return !m_Predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;

		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }

		public override bool keepWaiting { get { return m_Predicate(); } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done;

		// what it waits for
		internal int m_WaitKind;
		internal int m_YieldFrame;
		internal float m_ResumeTime;
		internal object m_WaitObject;

		internal Coroutine() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		bool m_IsDone;
		float m_Progress;
		Action<AsyncOperation> m_Completed;

		public bool isDone { get { return m_IsDone; } }

		public float progress { get { return m_Progress; } }

		public int priority { get; set; }

		public bool allowSceneActivation { get; set; }

		public event Action<AsyncOperation> completed
		{
			add
			{
				if (m_IsDone) value(this);
				else m_Completed += value;
			}
			remove { m_Completed -= value; }
		}

		public AsyncOperation()
		{
			allowSceneActivation = true;
		}

		internal void SetProgress(float progress)
		{
			m_Progress = progress;
		}

		internal void Complete()
		{
			if (m_IsDone) return;
			m_Progress = 1f;
			m_IsDone = true;
			Action<AsyncOperation> c = m_Completed;
			m_Completed = null;
			if (c != null) c(this);
		}
	}
}
