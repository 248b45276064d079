// Stand-in for the Unity engine's frame loop, driven by the host program: it builds a scene with
// the builder that the host registered, runs Awake, then fixed frames of Start, Update, the tweens,
// the due Invoke calls and the coroutines, and loads a requested scene at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private const float deltaTime = 1f / 16;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		internal static float time;

		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static string pending;
		private static AsyncOperation loading;

		// The current scene's objects, in creation order.
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		public static void Register(string scene, Action build) { scenes[scene] = build; }

		internal static AsyncOperation Load(string scene)
		{
			pending = scene;
			return loading = new AsyncOperation();
		}

		public static void Run(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds / deltaTime); ++frame) Frame();
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray()) Send(behaviour, "OnApplicationPause", paused);
		}

		public static MonoBehaviour Find(string type) { return behaviours.Find(behaviour => behaviour.GetType().Name == type); }

		private static void Frame()
		{
			time += deltaTime;
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.started && behaviour.gameObject.activeInHierarchy) Send(behaviour, "Update");
			}
			iTween.Step(deltaTime);
			var due = invokes.FindAll(call => call.due <= time);
			invokes.RemoveAll(call => call.due <= time);
			foreach (var call in due) Send(call.target, call.method);
			foreach (IEnumerator routine in coroutines.ToArray())
			{
				if (!routine.MoveNext()) coroutines.Remove(routine);
			}
			if (pending != null) LoadPending();
		}

		// Drops every object of the old scene (OnDestroy first), builds the new one and runs Awake.
		private static void LoadPending()
		{
			string scene = pending;
			pending = null;
			foreach (MonoBehaviour behaviour in behaviours.ToArray()) Send(behaviour, "OnDestroy");
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			coroutines.Clear();
			iTween.tweens.Clear();
			scenes[scene]();
			loading.progress = 1;
			loading.isDone = true;
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.gameObject.activeInHierarchy) Send(behaviour, "Awake");
			}
		}

		internal static MethodInfo Method(object target, string name)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		// Calls the named method if the target has it, as SendMessage does; a float goes to an int
		// parameter cut to a whole number. An exception is printed, as Unity's console would.
		public static void Send(object target, string name, params object[] args)
		{
			MethodInfo method = Method(target, name);
			if (method == null) return;
			object[] values = (object[])args.Clone();
			ParameterInfo[] parameters = method.GetParameters();
			for (int i = 0; i < values.Length; ++i)
			{
				if (parameters[i].ParameterType == typeof(int) && values[i] is float value) values[i] = (int)value;
			}
			try
			{
				method.Invoke(target, values);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}
	}
}
