/*
 * Checks timed mode: entering it from the splitter, a run of five drawn levels, the results with
 * best and last times and the time rank, and pause, retry and restart. Random is seeded before
 * entering, so the drawn levels match the solutions kept in Play. Buttons are pressed with
 * Game.Touch at screen points.
 */
using UnityEngine;
using Xunit;

public class TimedTests : Play
{
	/// <summary>Enters timed mode with Random seeded: 35 draws levels with a solution for both runs, 4 draws level 13 first.</summary>
	void Enter (int seed = 35)
	{
		// SpriteRank 5 unlocks timed mode, and the saved ",1" lets tests check that a run leaves
		// the completed list alone.
		Start (("SpriteRank", 5), ("Lvlcompleted", ",1"));
		Random.InitState (seed);
		Game.Tap ("splitter");
		Game.Wait (0.5f);
	}

	/// <summary>Presses start, lingers, and plays the five levels drawn.</summary>
	void Run (float linger = 0)
	{
		// Presses the start button; linger seconds then pass before the first level and add to the
		// run's time.
		Game.Touch (450, 1075);
		Game.Wait (linger);
		foreach (int level in TimeSceneController.RandomLvls) {
			Game.Wait (0.1f);
			Solve ("Time " + level);
			Game.Wait (1);
		}
	}

	[Fact]
	public void ARunPlaysFiveDistinctLevelsThenShowsTheResultsAndBackReturnsToTheMenu ()
	{
		Enter ();
		Assert.Contains ("scene 1 loaded", Printed ());
		Assert.Equal (new[] { 1, 2, 4, 3, 9 }, TimeSceneController.RandomLvls);
		Run ();
		Assert.Equal (5, TimeSceneController.index);
		Assert.Contains ("Result table: plays Restart Table", Printed ());
		Assert.Matches ("^Last : 1[0-9] sec.$", Text ("last"));
		Assert.Equal (Text ("last").Replace ("Last", "Best"), Text ("best"));
		Assert.Equal ("KISS time", Text ("rank"));
		Assert.Equal ("time rank 3", Sprite ("RankIcon"));
		Assert.InRange (PlayerPrefs.GetInt ("Time"), 10, 19);
		Game.Touch (270, 1075);
		Game.Wait (1);
		Assert.Contains ("scene 0 loaded", Printed ());
		Assert.NotNull (GameObject.Find ("classic"));
		Assert.Equal (",1", PlayerPrefs.GetString ("Lvlcompleted"));
	}

	[Fact]
	public void TheSecondRunShowsTheAdAndTheBestTimeStays ()
	{
		Enter ();
		Run ();
		int best = PlayerPrefs.GetInt ("Time");
		Assert.DoesNotContain ("ad:", Printed ());
		Game.Touch (450, 1075);
		// Another press leaves the results for a new run, and the 200-second linger makes it
		// slower, so best keeps the first time.
		Run (200);
		string printed = Printed ();
		Assert.Contains ("ad: interstitial shown", printed);
		Assert.DoesNotContain ("Exception", printed);
		Assert.Equal (best, PlayerPrefs.GetInt ("Time"));
		Assert.Equal ("Best : " + best + " sec.", Text ("best"));
		Assert.Matches ("^Last : 2[01][0-9] sec.$", Text ("last"));
		Assert.Equal ("KISS time", Text ("rank"));
	}

	[Fact]
	public void ABestTimeFrom91To130RanksStylish ()
	{
		Enter ();
		PlayerPrefs.SetInt ("Time", 130);
		// Best is set to 130 first, and the 130-second linger makes the run slower, so 130 stays
		// best and ranks Stylish.
		Run (130);
		Assert.Equal ("Best : 130 sec.", Text ("best"));
		Assert.Equal ("Stylish time", Text ("rank"));
		Assert.Equal ("time rank 2", Sprite ("RankIcon"));
	}

	[Fact]
	public void PauseStopsTheTimerRetryClearsTheLinesAndRestartGoesBackToTheStartScreen ()
	{
		Enter ();
		Game.Touch (450, 1075);
		Game.Wait (2);
		Assert.Equal ("2", Text ("timer"));
		// The row at 1227 holds pause, retry and restart, at x 450, 360 and 270.
		Game.Touch (450, 1227);
		Assert.True (Shown ("FlashPause"));
		Game.Wait (3);
		Assert.Equal ("2", Text ("timer"));
		Game.Touch (450, 1227);
		Assert.False (Shown ("FlashPause"));
		Game.Drag (33, 43);
		Assert.Equal ("red", Tag (43));
		Game.Touch (360, 1227);
		Game.Wait (0.1f);
		Assert.Equal ("Grid", Tag (43));
		Game.Touch (270, 1227);
		Game.Wait (1);
		Assert.Equal (0, TimeSceneController.inst);
		Assert.Equal ("no board\n", Game.Board ());
		Assert.False (Shown ("pause"));
		Assert.Equal ("", Text ("timer"));
		Game.Touch (450, 1075);
		Game.Wait (0.1f);
		Assert.Equal (1, TimeSceneController.index);
	}

	[Fact]
	public void Level13HasPurplesEndOnTheBoardAndCanBeFinished ()
	{
		// Seed 4 draws level 13 first, and that one finished level sets Number_level_time to 1.
		Enter (4);
		Game.Touch (450, 1075);
		Game.Wait (0.1f);
		Solve ("Time 13");
		Game.Wait (1);
		Assert.Equal (1, TimeSceneController.Number_level_time);
	}
}
