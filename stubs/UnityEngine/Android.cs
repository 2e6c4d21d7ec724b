// Stand-in for Unity's Java bridge (AndroidJavaObject/AndroidJavaClass): it stands for the phone.
// getSimOperator answers HostLoop.SimOperator; objects asked for (currentActivity,
// getSystemService ...) are plain stand-in objects; anything else answers default values.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		/// The Java class this object stands for.
		public string ClassName { get { return className; } }

		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "getSimOperator" && typeof(T) == typeof(string)) return (T)(object)(HostLoop.SimOperator ?? "");
			return Answer<T>(methodName);
		}

		public void Call(string methodName, params object[] args) { }

		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName); }
		public void CallStatic(string methodName, params object[] args) { }
		public T Get<T>(string fieldName) { return Answer<T>(fieldName); }
		public void Set<T>(string fieldName, T val) { }
		public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName); }
		public void SetStatic<T>(string fieldName, T val) { }

		static T Answer<T>(string member)
		{
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject(member);
			return default(T);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
