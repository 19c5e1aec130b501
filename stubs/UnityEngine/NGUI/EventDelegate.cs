// Stand-in for NGUI's EventDelegate: a callback, or a target MonoBehaviour and a method name, kept in
// lists (UIButton.onClick, UITweener.onFinished, UIInput.onChange...) and run with Execute.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public bool oneShot = false;

	MonoBehaviour mTarget;
	string mMethodName;
	Callback mCachedCallback;

	public EventDelegate() { }

	public EventDelegate(Callback call) { Set(call); }

	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public bool isValid
	{
		get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); }
	}

	public void Clear()
	{
		mTarget = null;
		mMethodName = null;
		mCachedCallback = null;
	}

	public void Set(Callback call)
	{
		Clear();
		mCachedCallback = call;
		if (call != null)
		{
			mTarget = call.Target as MonoBehaviour;
			mMethodName = call.Method.Name;
		}
	}

	public void Set(MonoBehaviour target, string methodName)
	{
		Clear();
		mTarget = target;
		mMethodName = methodName;
	}

	// Runs the callback, or the target's method of that name (NGUI finds it by reflection too). A
	// method with parameters gets what a parameter left unset in the inspector gives: its default,
	// or null (zero for a value type).
	public bool Execute()
	{
		if (mCachedCallback != null)
		{
			mCachedCallback();
			return true;
		}
		if (mTarget != null && !string.IsNullOrEmpty(mMethodName))
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			MethodInfo method = null;
			for (System.Type t = mTarget.GetType(); t != null && method == null; t = t.BaseType)
				method = t.GetMethod(mMethodName, flags, null, System.Type.EmptyTypes, null);
			for (System.Type t = mTarget.GetType(); t != null && method == null; t = t.BaseType)
				method = System.Array.Find(t.GetMethods(flags), m => m.Name == mMethodName);
			if (method == null) return false;
			method.Invoke(mTarget, System.Array.ConvertAll(method.GetParameters(), p => p.IsOptional ? p.DefaultValue : null));
			return true;
		}
		return false;
	}

	public override bool Equals(object obj)
	{
		if (obj == null) return !isValid;
		if (obj is Callback)
		{
			Callback callback = (Callback)obj;
			if (mCachedCallback != null) return mCachedCallback.Equals(callback);
			return mTarget == callback.Target as MonoBehaviour && mMethodName == callback.Method.Name;
		}
		EventDelegate del = obj as EventDelegate;
		if (del != null)
		{
			if (ReferenceEquals(del, this)) return true;
			if (mCachedCallback != null || del.mCachedCallback != null)
				return mCachedCallback != null && mCachedCallback.Equals(del.mCachedCallback);
			return mTarget == del.mTarget && mMethodName == del.mMethodName;
		}
		return false;
	}

	public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

	public override string ToString()
	{
		if (mTarget != null) return mTarget.GetType().Name + "/" + mMethodName;
		return mMethodName;
	}

	// Runs every delegate of the list; a one-shot delegate is taken out after it ran.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				del.Execute();
				if (i >= list.Count) break;
				if (list[i] != del) continue;
				if (del.oneShot)
				{
					list.RemoveAt(i);
					continue;
				}
			}
			++i;
		}
	}

	public static bool IsValid(List<EventDelegate> list)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.isValid) return true;
		}
		return false;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.Equals(callback)) return del;
		}
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.Equals(ev)) return;
		}
		EventDelegate copy = new EventDelegate();
		copy.mTarget = ev.mTarget;
		copy.mMethodName = ev.mMethodName;
		copy.mCachedCallback = ev.mCachedCallback;
		copy.oneShot = oneShot;
		list.Add(copy);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.Equals(callback))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
}
