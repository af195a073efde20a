// Stand-in for the Unity engine's input and hit testing: Input (set frame by frame by the example),
// KeyCode, Physics2D with RaycastHit2D, and the immediate-mode GUI's buttons.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		/// <summary>The pointer in screen pixels, y counted from the bottom.</summary>
		public static Vector3 mousePosition;
		/// <summary>Whether the button is held in this frame; the example sets it.</summary>
		public static bool mouseHeld;
		internal static bool wasHeld;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static bool GetMouseButtonDown (int button) => button == 0 && mouseHeld && !wasHeld;

		public static bool GetMouseButton (int button) => button == 0 && mouseHeld;

		public static bool GetMouseButtonUp (int button) => button == 0 && !mouseHeld && wasHeld;

		public static bool GetKey (KeyCode key) => keys.Contains (key);
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction, the collider of the active object under the origin, as Unity answers.</summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction)
		{
			foreach (GameObject go in Engine.objects) {
				Collider2D collider = go.GetComponent<Collider2D> ();
				if (collider != null && collider.enabled && go.activeInHierarchy && collider.OverlapPoint (origin))
					return new RaycastHit2D { collider = collider };
			}
			return new RaycastHit2D ();
		}
	}

	public class GUIStyle
	{
		public static GUIStyle none => new GUIStyle ();
	}

	public static class GUI
	{
		/// <summary>The button the last press went down on, as OnGUI saw it.</summary>
		internal static Rect? pressed;

		/// <summary>True in the frame the button is released inside the rect it was pressed in, GUI y counted from the top.</summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			bool inside = position.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
			if (Input.GetMouseButtonDown (0) && inside)
				pressed = position;
			return Input.GetMouseButtonUp (0) && inside && pressed.Equals (position);
		}
	}
}
