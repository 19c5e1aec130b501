// Stand-in for the Unity engine's coroutine yield types: YieldInstruction, WaitForSeconds,
// WaitForEndOfFrame, CustomYieldInstruction, Coroutine and AsyncOperation. The frame loop
// (Scheduler.cs) reads them.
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

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }

		public bool MoveNext() { return keepWaiting; }

		public virtual void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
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
		/// <summary>
		/// Unity exposes this callback through the public completed event; the stub has no member
		/// that adds a handler to it.
		/// </summary>
		Action<AsyncOperation> m_Completed;

		public bool isDone { get { return m_IsDone; } }

		public float progress { get { return m_Progress; } }

		public bool allowSceneActivation { get; set; }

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
