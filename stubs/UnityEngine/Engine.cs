// Stand-in for the Unity engine's player loop, which Unity runs and no script calls: the running
// scene, scene loading, the frame (Awake, Start, Update, clip events, OnGUI) and what happens at
// the end of a frame. The example plays Unity's part through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Every object of the running scene, children included, in the order they came.</summary>
		public static List<GameObject> objects = new List<GameObject> ();
		/// <summary>Scene builders by build index, registered by the example.</summary>
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static bool quit;
		public static float now;
		internal static int sceneToLoad = -1;
		internal static List<GameObject> toDestroy = new List<GameObject> ();
		internal static List<(Animator animator, float time, string method)> events = new List<(Animator, float, string)> ();

		public static void Print (string text)
		{
			Console.WriteLine (text);
		}

		/// <summary>Takes an object and its children out of the scene, so it serves as a prefab.</summary>
		public static GameObject Prefab (GameObject go)
		{
			objects.Remove (go);
			foreach (Transform child in go.transform.children)
				Prefab (child.gameObject);
			return go;
		}

		/// <summary>Replaces the running scene, but for the objects kept by DontDestroyOnLoad.</summary>
		public static void LoadScene (int index)
		{
			objects.RemoveAll (o => !o.Kept);
			GUI.pressed = null;
			scenes [index] ();
			Print ("scene " + index + " loaded");
			foreach (GameObject go in objects.ToList ())
				Awake (go);
			EndFrame ();
		}

		internal static void Awake (GameObject go)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ())
				if (!b.awoken && go.activeInHierarchy) {
					b.awoken = true;
					Call (b, "Awake");
				}
		}

		static bool Alive (Behaviour b)
		{
			return b.gameObject.activeInHierarchy && b.enabled && objects.Contains (b.gameObject);
		}

		public static void Frame ()
		{
			now += Time.deltaTime;
			List<Behaviour> behaviours = objects.SelectMany (o => o.components).OfType<Behaviour> ().Where (Alive).ToList ();
			foreach (Animator a in behaviours.OfType<Animator> ().Where (a => !a.started)) {
				a.started = true;
				a.Run ("");
			}
			List<MonoBehaviour> scripts = behaviours.OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in scripts.Where (b => !b.started)) {
				if (!b.awoken)
					Awake (b.gameObject);
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in scripts.Where (Alive))
				Call (b, "Update");
			foreach (var e in events.Where (e => e.time <= now).ToList ()) {
				events.Remove (e);
				if (Alive (e.animator))
					e.animator.gameObject.SendMessage (e.method);
			}
			if (Input.GetMouseButtonDown (0))
				GUI.pressed = null;
			foreach (MonoBehaviour b in scripts.Where (Alive))
				Call (b, "OnGUI");
			Input.wasHeld = Input.mouseHeld;
			EndFrame ();
			if (sceneToLoad >= 0) {
				int index = sceneToLoad;
				sceneToLoad = -1;
				LoadScene (index);
			}
		}

		static void EndFrame ()
		{
			while (toDestroy.Count > 0) {
				GameObject go = toDestroy [0];
				toDestroy.RemoveAt (0);
				objects.Remove (go);
				go.transform.parent = null;
				foreach (Transform child in go.transform.children.ToList ())
					toDestroy.Add (child.gameObject);
			}
		}

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>Calls a message method by name, private ones included, and logs what it throws as Unity does.</summary>
		internal static void Call (MonoBehaviour b, string name)
		{
			(Type, string) key = (b.GetType (), name);
			if (!methods.TryGetValue (key, out MethodInfo method))
				methods [key] = method = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				method?.Invoke (b, null);
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				Print (inner.GetType ().Name + ": " + inner.Message + "\n" + inner.StackTrace?.Split ('\n') [0].Trim ());
			}
		}
	}
}
