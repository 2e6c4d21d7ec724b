// Stand-in for Unity's Java bridge (AndroidJavaObject/AndroidJavaClass): it stands for the phone.
// getSimOperator answers HostLoop.SimOperator; objects asked for (currentActivity,
// getSystemService ...) are plain stand-in objects; anything else answers default values.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }

		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "getSimOperator" && typeof(T) == typeof(string)) return (T)(object)(HostLoop.SimOperator ?? "");
			return Answer<T>(methodName);
		}

		public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName); }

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
