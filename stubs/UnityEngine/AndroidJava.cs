// Stand-in for the engine's bridge to Java objects on Android (AndroidJavaObject/AndroidJavaClass).
// There is no Java here: it answers as a device without that class or service would, so every
// field and call gives the type's default value and calls without a result do nothing.
namespace UnityEngine
{
	public partial class AndroidJavaObject
	{
		private string mClassName;

		public AndroidJavaObject(string _className, params object[] _args)
		{
			mClassName = _className;
		}

		public T Get<T>(string _fieldName)
		{
			return default(T);
		}

		public T GetStatic<T>(string _fieldName)
		{
			return default(T);
		}

		public void Call(string _methodName, params object[] _args)
		{
		}

		public T Call<T>(string _methodName, params object[] _args)
		{
			return default(T);
		}
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string _className) : base(_className)
		{
		}
	}
}
