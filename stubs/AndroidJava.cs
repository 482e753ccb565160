// Stand-in for Unity's bridge to Java: each call goes to the C# stand-in of that Java class, a class of the same full name in stubs/.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Forwards calls by reflection to the same-named C# class and takes the first method that
	/// matches the name and argument count, whereas Unity matches a JNI signature built from the
	/// argument types.
	/// </summary>
	public class AndroidJavaObject : IDisposable {
		protected Type type;
		private readonly object instance;

		protected AndroidJavaObject() {}

		private AndroidJavaObject(object instance) {
			this.instance = instance;
			type = instance.GetType();
		}

		public void CallStatic(string methodName, params object[] args) {
			Invoke(null, methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			return Wrap<T>(Invoke(null, methodName, args));
		}

		public T Call<T>(string methodName, params object[] args) {
			return Wrap<T>(Invoke(instance, methodName, args));
		}

		public T GetStatic<T>(string fieldName) {
			return Wrap<T>(type.GetField(fieldName).GetValue(null));
		}

		public void Dispose() {}

		private object Invoke(object target, string methodName, object[] args) {
			object[] plain = args.Select(arg => arg is AndroidJavaObject java ? java.instance : arg).ToArray();
			MethodInfo method = type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == plain.Length);
			return method.Invoke(target, plain);
		}

		private static T Wrap<T>(object value) {
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) {
			type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
		}
	}
}
