// Stand-in for the Unity engine's Component and Behaviour: a component belongs to one GameObject
// and forwards lookups and messages to it; Behaviour.enabled sends OnEnable/OnDisable through the
// in-memory frame loop (Engine.cs).
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }

		/// <summary>
		/// Null when no GameObject is attached, a state Unity components never have.
		/// </summary>
		public Transform transform { get { return (object)m_GameObject == null ? null : m_GameObject.m_Transform; } }

		internal override string GetNameInternal()
		{
			return (object)m_GameObject == null ? base.GetNameInternal() : m_GameObject.name;
		}

		internal override void SetNameInternal(string value)
		{
			if ((object)m_GameObject == null) base.SetNameInternal(value);
			else m_GameObject.name = value;
		}

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }

		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }

		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }

		public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }

		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }

		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }

		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
	}

	/// <summary>
	/// Unity's Behaviour also has isActiveAndEnabled, which this stub lacks.
	/// </summary>
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if ((object)m_GameObject != null)
					Engine.SyncComponent(this);
			}
		}
	}
}
