// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with only what the game's scripts and the example use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate (Object original)
		{
			Dictionary<object, object> copies = new Dictionary<object, object> ();
			// The cast limits this stub to GameObjects. Unity also accepts a component, cloning
			// its GameObject and returning the matching component of the copy.
			GameObject copy = Copy ((GameObject)original, null, copies);
			copy.name = original.name + "(Clone)";
			foreach (Component c in copies.Values.OfType<Component> ())
				Point (c, copies);
			foreach (GameObject go in copies.Values.OfType<GameObject> ())
				Engine.Awake (go);
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject (original.name);
			copy.transform.parent = parent;
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components) {
				Component cc = c.Clone ();
				cc.gameObject = copy;
				copy.components.Add (cc);
				copies [c] = cc;
			}
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform, copies);
			return copy;
		}

		/// <summary>Points the references a copied component holds into the original at their copies.</summary>
		static void Point (Component c, Dictionary<object, object> copies)
		{
			for (Type t = c.GetType (); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue (c);
					if (value is Object && copies.ContainsKey (value))
						f.SetValue (c, copies [value]);
					else if (value is Object[] array && array.Any (copies.ContainsKey)) {
						Array copy = Array.CreateInstance (f.FieldType.GetElementType (), array.Length);
						for (int i = 0; i < array.Length; i++)
							copy.SetValue (array [i] != null && copies.ContainsKey (array [i]) ? copies [array [i]] : array [i], i);
						f.SetValue (c, copy);
					}
				}
		}

		public static void Destroy (Object obj)
		{
			// Only GameObjects can be destroyed here, and the null check is a plain reference
			// test. Unity's Destroy also removes single components, and Unity treats destroyed
			// objects as equal to null.
			if (obj != null)
				Engine.toDestroy.Add ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).keep = true;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool keep;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		internal bool Kept => keep || (transform.parent != null && transform.parent.gameObject.Kept);

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			// Only the flag changes here. When Unity activates an object for the first time, it
			// calls Awake and OnEnable at once, whereas this stub leaves Awake to the next Engine
			// frame.
			activeSelf = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public Component GetComponent (string type)
		{
			return components.Find (c => c.GetType ().Name == type);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (b, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Clone ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;

		internal override Component Clone ()
		{
			Behaviour copy = (Behaviour)base.Clone ();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 position {
			// Unlike Unity, this stub ignores parent rotation and scale: the world position is the
			// parent's position plus the local offset.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keep = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = keep;
			}
		}
	}
}
