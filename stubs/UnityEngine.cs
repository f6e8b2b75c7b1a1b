// Stand-in for the Unity engine's scripting API (UnityEngine): a plain scene of GameObjects with
// only the members that the game's code, its start and its tests call. It renders nothing and
// runs no frames of its own; the caller sends Start, Update and the other engine messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		protected static readonly List<GameObject> scene = new List<GameObject> ();

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return scene.SelectMany (go => go.components.Prepend<Object> (go)).OfType<T> ().ToArray ();
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}

		public static void Destroy (Object obj)
		{
			scene.Remove (obj as GameObject);
		}

		public static void DontDestroyOnLoad (Object target)
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public sealed class Coroutine
	{
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Runs the routine through at once.</summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			while (routine.MoveNext ()) {
			}
			return new Coroutine ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string name;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component
		{
			T component = Activator.CreateInstance<T> ();
			component.gameObject = this;
			components.Add (component);
			Call (component, "Awake", null);
			Call (component, "OnEnable", null);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			SendMessage (value ? "OnEnable" : "OnDisable");
		}

		/// <summary>Calls the method, public or private, on each component that has it.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray ())
				Call (component, methodName, value);
		}

		static void Call (Component component, string methodName, object value)
		{
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (component, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent)
		{
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class Application
	{
		static string path = Path.Combine (Path.GetTempPath (), "persistentDataPath");

		/// <summary>A folder on this machine, created when read.</summary>
		public static string persistentDataPath {
			get {
				Directory.CreateDirectory (path);
				return path;
			}
			set {
				path = value;
			}
		}
	}

	public static class SystemInfo
	{
		public static string deviceName {
			get {
				return Environment.MachineName;
			}
		}

		public static string deviceUniqueIdentifier {
			get {
				return File.Exists ("/etc/machine-id") ? File.ReadAllText ("/etc/machine-id").Trim () : Environment.MachineName;
			}
		}
	}
}
