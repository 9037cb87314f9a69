// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass). There is no Android
// device here: every Java object is empty, so a call or field read answers an empty object, zero,
// false or null, as for a device with nothing installed.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		static T Empty<T>(string member)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(member);
			return default(T);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Empty<T>(methodName);
		}

		public T Get<T>(string fieldName)
		{
			return Empty<T>(fieldName);
		}

		public T GetStatic<T>(string fieldName)
		{
			return Empty<T>(fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
