// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass) and the GameFeat ad
// SDK behind it: there is no phone here, so each call only prints the class, the method and the
// arguments.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public override string ToString() { return className; }

		public void Call(string methodName, params object[] args) { Print(methodName, args); }

		protected void Print(string methodName, params object[] args)
		{
			Console.WriteLine("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			Print("GetStatic", fieldName);
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args) { Print(methodName, args); }
	}
}
