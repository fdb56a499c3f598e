// Stand-in for Unity's Android bridge (not the real one): AndroidJavaClass and AndroidJavaObject log
// each call. As the phone side does, showProgressDialog(objectName) sends screenShotCapture to the
// object of that name a second later, on unscaled time (frames), whatever the time scale.
using System;
using System.Linq;
using Standin;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
			Runtime.Log ("[Android] new " + className);
		}

		static string Args (object[] args) { return string.Join (", ", args.Select (a => Convert.ToString (a))); }

		public void Call (string methodName, params object[] args)
		{
			Runtime.Log ("[Android] " + className + "." + methodName + "(" + Args (args) + ")");
			if (methodName == "showProgressDialog" && args.Length == 1) {
				string target = Convert.ToString (args [0]);
				Runtime.AfterUnscaled (1f, () => {
					GameObject go = GameObject.Find (target);
					if (go != null)
						go.SendMessage ("screenShotCapture");
				});
			}
		}

		public T Call<T> (string methodName, params object[] args)
		{
			Call (methodName, args);
			return default (T);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			Runtime.Log ("[Android] " + className + "." + methodName + "(" + Args (args) + ")");
			return Hand<T> ();
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Runtime.Log ("[Android] " + className + "." + methodName + "(" + Args (args) + ")");
		}

		public T GetStatic<T> (string fieldName)
		{
			Runtime.Log ("[Android] " + className + "." + fieldName);
			return Hand<T> ();
		}

		// A Java object asked for is handed back as a handle on the same Java class.
		T Hand<T> ()
		{
			if (typeof (T) == typeof (AndroidJavaObject))
				return (T)(object)new AndroidJavaObject (className);
			return default (T);
		}

		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
	}
}
