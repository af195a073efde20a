// What every test starts from: the game's statics as a fresh start leaves them, the console
// captured, and the example's scenes loaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Base of every test class: the constructor resets the game's statics and captures Console, and
/// Dispose gives Console back, so the assembly attribute keeps tests from running side by side over
/// this shared state.
/// </summary>
public abstract class Play : IDisposable
{
	/// <summary>
	/// Collects everything the game prints while a test runs; Printed reads and empties it.
	/// </summary>
	readonly StringWriter output = new StringWriter ();
	/// <summary>
	/// The writer Console had before the test, put back by Dispose.
	/// </summary>
	readonly TextWriter console = Console.Out;

	/// <summary>Sets every static of the game, the stand-ins and the example as a fresh start has them.</summary>
	protected Play ()
	{
		// Walks every type of the assemblies holding start_levels, Engine and Game, skipping names
		// that start with "<", open generic types and interfaces.
		foreach (Type type in new[] { typeof(start_levels), typeof(Engine), typeof(Game) }.SelectMany (t => t.Assembly.GetTypes ()))
			if (!type.Name.StartsWith ("<") && !type.IsGenericTypeDefinition && !type.IsInterface) {
				// Each writable static declared on the type goes back to its default, zero for
				// value types and null for the rest, while constants and readonly fields stay as
				// they are.
				foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsLiteral && !field.IsInitOnly)
						field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
				// Then the static initializer runs again through a small emitted method that only
				// calls it, so fields with initializers get their starting values back after the
				// reset.
				if (type.TypeInitializer != null) {
					DynamicMethod rerun = new DynamicMethod ("rerun", null, Type.EmptyTypes, typeof(Play).Module, true);
					rerun.GetILGenerator ().Emit (OpCodes.Call, type.TypeInitializer);
					rerun.GetILGenerator ().Emit (OpCodes.Ret);
					rerun.Invoke (null, null);
				}
			}
		// Capture starts only after the reset, so Printed sees only what the test itself does.
		Console.SetOut (output);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}

	/// <summary>Starts the game with these saved prefs and waits out the intro.</summary>
	protected static void Start (params (string key, object value)[] saved)
	{
		// Ints are saved with SetInt and anything else is cast to string, which throws for any
		// other type.
		foreach ((string key, object value) in saved)
			if (value is int i)
				PlayerPrefs.SetInt (key, i);
			else
				PlayerPrefs.SetString (key, (string)value);
		Game.Start ();
		Game.Wait (1);
	}

	/// <summary>What the game printed since the last call.</summary>
	protected string Printed ()
	{
		// Reading clears the buffer, so each call returns only what came after the call before.
		string text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}

	/// <summary>One way through some levels, from ../shared/solutions.txt.</summary>
	static Dictionary<string, string> solutions = new Dictionary<string, string> {
		["Classic 1"] = "33 34 35 36 37 38",
		["Classic 2"] = "23 24 25 26 27 28 | 43 44 45 46 47 48",
		["Tunel 1"] = "23 24 25 26 36 47 48 49 | 33 34 35 | 43 44 45 46 36 27 28 29",
		["Time 1"] = "33 43 32 22 12 3 4 5 6 7 8 18 28 37 48 57 56 | 24 25 26 36 47 | 35 45 55 66 67 68 58 | 44 54 64 63 52 42 32 23 13 14 15 16 17",
		["Time 2"] = "33 24 13 3 12 22 | 34 25 15 16 17 28 38 48 | 45 35 26 27 37 47 57 58 49 39 29 18 8 7 6 5 4 13 23 32 42 52 63 | 54 55 46 36 | 53 64 65 66 67 68",
		["Time 3"] = "25 24 33 43 53 | 34 44 54 64 63 52 42 32 22 12 3 4 5 6 7 8 18 29 | 45 55 66 | 26 27 37 48 57 | 36 47 56 67 68 58 49 38 28 17 16 15 14 13 23",
		["Time 4"] = "22 11 2 3 13 14 15 16 | 23 24 25 26 27 17 7 6 5 4 | 42 51 62 63 64 65 66 67 68 69 59 50 | 43 44 45 46 47 48 38 29 18 | 33 34 35 36 37 28 17 8 9 19 30 39 49 58 57 56 55 54 53",
		["Time 5"] = "17 7 6 5 4 13 23 33 43 53 | 27 16 15 25 35 | 38 48 57 56 55 54 44 | 37 36 46 45 34 24 13 3 12 22 32 42 52 63 64 65 66 67",
		["Time 9"] = "23 12 3 4 5 6 7 8 9 | 24 14 15 16 17 28 38 49 58 57 | 34 35 26 27 | 43 53 54 55 56 47 48 | 44 45 46 36 37 28 18 19 30 39 50 59 69 68 67 66 65 64 63 52 42 32 22",
		["Time 12"] = "54 53 43 33 23 13 14 15 16 27 37 48 | 65 66 67 68 69 59 49 38 28 18 | 45 34 25 26 36 47 57 58 49 39 29 19 9 8 7 6 5 4 3 12 22 32 42 52 63 64 | 56 46 35",
		["Time 13"] = "34 24 14 15 16 17 18 29 38 49 58 68 67 66 65 64 | 26 27 37 48 58 69 59 50 39 30 19 9 8 7 6 5 4 3 | 36 47 56 55 54 53 63 52 42 32 43 | 46 45 44 33 23 22 12 13",
		["Classic 25"] = "34 33 32 22 12 13 14 15 | 25 24 23 | 46 47 48 38 28 27 | 36 37 | 26 16 17 18 29 39 49 58 57 56 55 54 53 52 | 45 44 43 42 51 62 63 64 65 66 67 68 69 59 50 40 30 19 9 8 7 6 5 4 3 2 11",
	};

	protected static void Solve (string level)
	{
		// Each drag is one part between bars, and RemoveEmptyEntries drops the spaces around the
		// bars; e.g. "23 24 | 43 44" gives Drag (23, 24) and then Drag (43, 44). An unknown level
		// throws KeyNotFoundException.
		foreach (string drag in solutions [level].Split ('|'))
			Game.Drag (drag.Split (' ', StringSplitOptions.RemoveEmptyEntries).Select (int.Parse).ToArray ());
	}

	/// <summary>Taps a pack and one of its levels.</summary>
	protected static void Level (string pack, int level)
	{
		Game.Tap (pack);
		// The level button is found by its number as text, e.g. "25".
		Game.Tap (level.ToString ());
	}

	/// <summary>Finishes a level and waits for its clips to clear the board.</summary>
	protected static void Finish (string level)
	{
		Solve (level);
		Game.Wait (1);
	}

	/// <summary>
	/// Cells are indices into start_levels.prefabsS.
	/// </summary>
	protected static string Tag (int cell) => start_levels.prefabsS [cell].tag;

	protected static bool Shown (string name) => GameObject.Find (name) != null;

	protected static string Sprite (string name) => GameObject.Find (name).GetComponent<SpriteRenderer> ().sprite.name;

	protected static string Text (string name) => GameObject.Find (name).GetComponent<GUIText> ().text;
}
