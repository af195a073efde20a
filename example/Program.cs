// The example's start: it loads scene 0 and reads commands, one a line, from standard input, each
// run as frames of input; it ends at the end of the input or when the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Game
{
	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start ()
	{
		Scenes.Register ();
		Engine.LoadScene (0);
	}

	public static void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words [0]) {
		case "tap":
			Tap (words [1]);
			break;
		case "drag":
			Drag (words.Skip (1).Select (int.Parse).ToArray ());
			break;
		case "touch":
			Touch (Number (words [1]), Number (words [2]));
			break;
		case "key":
			Key (Enum.Parse<KeyCode> (words [1]));
			break;
		case "wait":
			Wait (Number (words [1]));
			break;
		case "board":
			Console.Write (Board ());
			break;
		case "show":
			Console.Write (Show ());
			break;
		default:
			Console.WriteLine ("commands: tap NAME, drag N N ..., touch X Y, key Escape, wait S, board, show");
			break;
		}
	}

	static float Number (string word) => float.Parse (word, CultureInfo.InvariantCulture);

	static void Frame (Vector3 screenPoint, bool held)
	{
		Input.mousePosition = screenPoint;
		Input.mouseHeld = held;
		Engine.Frame ();
	}

	/// <summary>Press and release on the named object.</summary>
	public static void Tap (string name)
	{
		GameObject target = GameObject.Find (name);
		if (target == null) {
			Console.WriteLine ("no " + name + " here");
			return;
		}
		Vector3 point = UnityEngine.Camera.main.WorldToScreenPoint (target.transform.position);
		Frame (point, true);
		Frame (point, false);
	}

	/// <summary>Press on the first cell, move over each next one a frame each, release.</summary>
	public static void Drag (params int[] cells)
	{
		Vector3 point = new Vector3 ();
		foreach (int cell in cells) {
			point = UnityEngine.Camera.main.WorldToScreenPoint (Scenes.CellPosition (cell));
			Frame (point, true);
		}
		Frame (point, false);
	}

	/// <summary>Press and release at a screen point, y counted from the top as the GUI counts it.</summary>
	public static void Touch (float x, float y)
	{
		Vector3 point = new Vector3 (x, Screen.height - y, 0);
		Frame (point, true);
		Frame (point, false);
	}

	public static void Key (KeyCode key)
	{
		Input.keys.Add (key);
		Engine.Frame ();
		Input.keys.Remove (key);
	}

	public static void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / Time.deltaTime) && !Engine.quit; i++)
			Engine.Frame ();
	}

	/// <summary>
	/// The board, one mark a cell, each row of cells on two lines since odd columns stand half a
	/// row lower: blank hidden, '.' free, a colour's letter its line, the capital its start or end,
	/// '*' the start piece, '#' a blocker, '@' a tunnel.
	/// </summary>
	public static string Board ()
	{
		GameObject[] cells = start_levels.prefabsS;
		if (cells == null || !Engine.objects.Contains (cells [1]))
			return "no board\n";
		StringBuilder text = new StringBuilder ();
		for (int row = 0; row < 20; row++) {
			char[] marks = new char[13];
			for (int column = 0; column < 7; column++)
				marks [column * 2] = column % 2 == row % 2 ? Mark (cells [column * 10 + row / 2 + 1]) : ' ';
			text.AppendLine (new string (marks).Replace ('\0', ' ').TrimEnd ());
		}
		return text.ToString ();
	}

	static char Mark (GameObject cell)
	{
		char mark = !cell.activeSelf ? ' ' : cell.tag == "Grid" ? '.' : cell.tag [0];
		foreach (GameObject piece in start_levels.MassObjects.Where (Engine.objects.Contains))
			if (piece.transform.position.x == cell.transform.position.x && piece.transform.position.y == cell.transform.position.y)
				mark = piece.name.StartsWith ("start piece") ? '*' : piece.name.StartsWith ("blocker") ? '#' : piece.name.StartsWith ("tunnel") ? '@' : char.ToUpper (piece.name.StartsWith ("end") ? piece.tag [0] : piece.name [0]);
		return mark;
	}

	/// <summary>What the screen shows beside the board, and the saved PlayerPrefs.</summary>
	public static string Show ()
	{
		StringBuilder text = new StringBuilder ();
		foreach (GameObject go in Engine.objects.Where (o => o.activeInHierarchy)) {
			GUIText guiText = go.GetComponent<GUIText> ();
			if (guiText != null)
				text.AppendLine (go.name + ": " + guiText.text.Replace ("\n", " "));
		}
		text.AppendLine ("rank icon: " + GameObject.Find ("RankIcon").GetComponent<SpriteRenderer> ().sprite);
		text.AppendLine ("hidden backgrounds:" + string.Concat (Enumerable.Range (1, 25).Where (n => Engine.objects.Any (o => o.name == "bg " + n && !o.activeSelf)).Select (n => " " + n)));
		text.AppendLine ("panels:" + string.Concat (Engine.objects.Where (o => o.name.StartsWith ("Table") && o.name.EndsWith ("(Clone)") || o.name == "FlashPause" && o.activeSelf).Select (o => " " + o.name.Replace ("(Clone)", ""))));
		text.AppendLine ("saved:" + string.Concat (PlayerPrefs.All.OrderBy (p => p.Key).Select (p => " " + p.Key + "=" + p.Value)));
		return text.ToString ();
	}
}
