// Stand-in for the Unity engine's components that the scripts use: Sprite, SpriteRenderer, GUIText,
// AudioClip, AudioSource, Animator, Camera, Collider2D and BoxCollider2D. Nothing is drawn: what a
// player would see or hear happen is printed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Engine.Print ("sound " + clip.name + " at " + volume * volumeScale);
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Clip events as the example binds them: what starts a clip ("" the entry clip, a state name,
		/// or "parameter=value"), and which methods it calls how many seconds later.
		/// </summary>
		public Dictionary<string, List<(float time, string method)>> clips = new Dictionary<string, List<(float, string)>> ();

		public void Bind (string clip, float time, string method)
		{
			if (!clips.ContainsKey (clip))
				clips [clip] = new List<(float, string)> ();
			clips [clip].Add ((time, method));
		}

		public void SetInteger (string name, int value)
		{
			Engine.Print (gameObject.name + ": " + name + " = " + value);
			Run (name + "=" + value);
		}

		public void SetBool (string name, bool value)
		{
			Engine.Print (gameObject.name + ": " + name + " = " + value);
			Run (name + "=" + value);
		}

		public void Play (string stateName)
		{
			Engine.Print (gameObject.name + ": plays " + stateName);
			Run (stateName);
		}

		internal void Run (string clip)
		{
			if (clips.TryGetValue (clip, out List<(float time, string method)> calls))
				foreach ((float time, string method) in calls)
					Engine.events.Add ((this, Engine.now + time, method));
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main => Engine.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);

		float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 at = transform.position;
			return new Vector3 (at.x + (position.x - Screen.width / 2f) * UnitsPerPixel, at.y + (position.y - Screen.height / 2f) * UnitsPerPixel, at.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 at = transform.position;
			return new Vector3 ((position.x - at.x) / UnitsPerPixel + Screen.width / 2f, (position.y - at.y) / UnitsPerPixel + Screen.height / 2f, position.z - at.z);
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public abstract bool OverlapPoint (Vector2 point);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);

		public override bool OverlapPoint (Vector2 point)
		{
			Vector3 at = transform.position;
			return Mathf.Abs (point.x - at.x) <= size.x / 2 && Mathf.Abs (point.y - at.y) <= size.y / 2;
		}
	}
}
