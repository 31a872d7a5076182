// Stands in for Unity's AndroidJavaObject and AndroidJavaClass (UnityEngine's bridge to Java through
// JNI). There is no Java here: the static field currentActivity of com.unity3d.player.UnityPlayer is
// the stand-in activity (Android.UnityPlayerActivity), whose methods are called by name.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		private object m_object;

		protected AndroidJavaObject()
		{
		}

		internal AndroidJavaObject(object obj)
		{
			m_object = obj;
		}

		public void Call(string methodName, params object[] args)
		{
			Invoke(m_object, methodName, args);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			return Convert<ReturnType>(Invoke(m_object, methodName, args));
		}

		public virtual FieldType GetStatic<FieldType>(string fieldName)
		{
			throw new Exception("java.lang.NoSuchFieldError: " + fieldName);
		}

		public void Dispose()
		{
		}

		internal static ReturnType Convert<ReturnType>(object value)
		{
			if (value == null)
			{
				return default(ReturnType);
			}
			if (value is ReturnType)
			{
				return (ReturnType)value;
			}
			return (ReturnType)System.Convert.ChangeType(value, typeof(ReturnType));
		}

		/// <summary>
		/// Calls the public method of that name and argument count, as JNI finds a Java method.
		/// </summary>
		private static object Invoke(object target, string methodName, object[] args)
		{
			if (args == null)
			{
				args = new object[0];
			}
			foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name != methodName || parameters.Length != args.Length)
				{
					continue;
				}
				object[] values = new object[args.Length];
				for (int i = 0; i < args.Length; i++)
				{
					Type type = parameters[i].ParameterType;
					values[i] = args[i] == null || type.IsInstanceOfType(args[i]) ? args[i] : System.Convert.ChangeType(args[i], type);
				}
				return method.Invoke(target, values);
			}
			throw new Exception("java.lang.NoSuchMethodError: " + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		private string m_className;

		public AndroidJavaClass(string className)
		{
			m_className = className;
		}

		public override FieldType GetStatic<FieldType>(string fieldName)
		{
			if (m_className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
			{
				return Convert<FieldType>(new AndroidJavaObject(Android.UnityPlayerActivity.Current));
			}
			return base.GetStatic<FieldType>(fieldName);
		}
	}
}
