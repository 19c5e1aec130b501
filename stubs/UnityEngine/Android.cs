// Stand-in for the Unity engine's Android bridge (AndroidJavaObject / AndroidJavaClass /
// AndroidJavaProxy). There is no Java VM on a desktop player: calls do nothing and return the
// default value (null objects), so code that checks for the current activity takes its non-Android
// branch.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }

		internal AndroidJavaObject() { }

		public void Call(string methodName, params object[] args) { }

		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

		public void CallStatic(string methodName, params object[] args) { }

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }

		public FieldType Get<FieldType>(string fieldName) { return default(FieldType); }

		public void Set<FieldType>(string fieldName, FieldType val) { }

		public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }

		public void SetStatic<FieldType>(string fieldName, FieldType val) { }

		public IntPtr GetRawObject() { return IntPtr.Zero; }

		public IntPtr GetRawClass() { return IntPtr.Zero; }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}

	public class AndroidJavaProxy
	{
		public readonly AndroidJavaClass javaInterface;

		public AndroidJavaProxy(string javaInterface) { }

		public AndroidJavaProxy(AndroidJavaClass javaInterface) { this.javaInterface = javaInterface; }
	}
}
