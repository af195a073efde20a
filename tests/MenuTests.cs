/*
 * Checks the menus: the intro, the pack lists, the buttons after a finish, sounds and links, the
 * timed-mode panel and the Play Games reports. Tests drive the game with Game.Tap on object names
 * and with Game.Key, then read the printed output, PlayerPrefs and the scene's objects.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void TheIntroLeadsToTheMainMenuWithTheSavedRankIconAndTableNewUntilSplitterAndEscapeQuits ()
	{
		// A saved SpriteRank of 3 shows the sprite named rank icon 4.
		Start (("SpriteRank", 3));
		Assert.Contains ("signed in to Play Games", Printed ());
		Assert.Equal ("rank icon 4", Sprite ("RankIcon"));
		Assert.True (Shown ("TableNew(Clone)"));
		Game.Tap ("splitter");
		Game.Tap ("classic");
		Game.Tap ("Esc");
		Assert.False (Shown ("TableNew(Clone)"));
		Assert.Equal (1, PlayerPrefs.GetInt ("TableNew"));
		// Esc has brought the main menu back, the only place where Escape quits, as the next test
		// shows.
		Game.Key (KeyCode.Escape);
		Assert.EndsWith ("quits\n", Printed ());
		Assert.True (Engine.quit);
	}

	[Fact]
	public void TheMenuAnswersOnlyAfterTheIntroAndEscapeQuitsOnlyFromTheMainMenu ()
	{
		Game.Start ();
		// Before the intro's second has passed, a tap prints no Click; after it, the tap opens the
		// classic list, where Escape does not quit.
		Game.Tap ("classic");
		Assert.DoesNotContain ("Click", Printed ());
		Game.Wait (1);
		Game.Tap ("classic");
		Game.Key (KeyCode.Escape);
		Assert.DoesNotContain ("quits", Printed ());
	}

	[Fact]
	public void APackListIsColouredForItsPackWithItsFinishedLevelsHiddenAndEscGoesBack ()
	{
		// The saved numbers split by pack: 1 and 3 are hidden in classic, 52 shows as hindrance's
		// 2 and 30 as tunel's 5.
		Start (("Lvlcompleted", ",1,3,52,30"));
		Game.Tap ("classic");
		// Buttons take the pack's colour at full alpha and their backgrounds at alpha 180.
		Assert.Equal ("(71, 187, 175, 255)", GameObject.Find ("7").GetComponent<SpriteRenderer> ().color.ToString ());
		Assert.Equal ("(71, 187, 175, 180)", GameObject.Find ("bg 7").GetComponent<SpriteRenderer> ().color.ToString ());
		Assert.Contains ("hidden backgrounds: 1 3\n", Game.Show ());
		Game.Tap ("Esc");
		Assert.Contains ("Click = False", Printed ());
		Game.Tap ("hindrance");
		Assert.Equal ("(236, 100, 111, 255)", GameObject.Find ("7").GetComponent<SpriteRenderer> ().color.ToString ());
		Assert.Contains ("hidden backgrounds: 2\n", Game.Show ());
		Game.Tap ("Esc");
		Game.Tap ("tunel");
		Assert.Equal ("(82, 142, 193, 255)", GameObject.Find ("7").GetComponent<SpriteRenderer> ().color.ToString ());
		Assert.Contains ("hidden backgrounds: 5\n", Game.Show ());
	}

	[Fact]
	public void RetryClearsEveryLineAndBackReturnsToTheListWithFinishedLevelsMarked ()
	{
		Start ();
		Level ("classic", 1);
		Finish ("Classic 1");
		Game.Tap ("next");
		Game.Drag (23, 24, 25, 26, 27, 28);
		Game.Tap ("retry");
		// The short wait lets retry clear the lines, and Printed then drops its text so later
		// checks see only what follows.
		Game.Wait (0.1f);
		Printed ();
		Assert.Equal ("Grid", Tag (25));
		Assert.Equal (0, start_levels.CountColor1);
		// After retry only this second line is drawn, so level 2 does not finish.
		Game.Drag (43, 44, 45, 46, 47, 48);
		Game.Wait (1);
		Assert.DoesNotContain ("Play = 2", Printed ());
		Game.Tap ("back");
		Game.Wait (1);
		// Back shows the classic list with level 1 hidden as finished, and the board and
		// MassObjects are emptied.
		Assert.Contains ("hidden backgrounds: 1\n", Game.Show ());
		Assert.Matches ("^[. \n]*$", Game.Board ());
		Assert.Empty (start_levels.MassObjects);
	}

	[Fact]
	public void NextStartsTheFollowingLevelAndAfterTheLastOrOnHomeReturnsToTheMainMenuWithTheLikePanel ()
	{
		Start ();
		Level ("classic", 1);
		Finish ("Classic 1");
		Game.Tap ("next");
		Assert.Equal ("turquoise", Tag (23));
		Assert.Equal (2, MenuButton.lvl);
		Finish ("Classic 2");
		Game.Tap ("home");
		Assert.True (Shown ("TableLike(Clone)"));
		Game.Wait (4);
		Assert.False (Shown ("TableLike(Clone)"));
		Level ("classic", 25);
		Finish ("Classic 25");
		// Level 25 is the last, so next goes to the main menu with Packs at 0 and TableLike up.
		Game.Tap ("next");
		Assert.True (Shown ("TableLike(Clone)"));
		Assert.Equal (0, MenuButton.Packs);
		Game.Tap ("hindrance");
		Assert.Contains ("Click = True", Printed ());
	}

	[Fact]
	public void SoundsTogglesAndSavesMuteAndLikeAndPlayOpenTheirPagesLikeForGood ()
	{
		Start ();
		Game.Tap ("sounds");
		// Soudns 1 means muted, with volume 0; a second tap saves 0 and sets volume 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("Soudns"));
		Assert.Equal (0f, SoundScript.audio.volume);
		Game.Tap ("sounds");
		Assert.Equal (0, PlayerPrefs.GetInt ("Soudns"));
		Assert.Equal (1f, SoundScript.audio.volume);
		Game.Tap ("play");
		Assert.Contains ("opens https://play.google.com/store/apps/developer?id=", Printed ());
		// Like also stops TableLike from showing again, as the finish of level 25 below checks.
		Game.Tap ("like");
		Assert.Contains ("opens https://play.google.com/store/apps/details?id=", Printed ());
		Level ("classic", 25);
		Finish ("Classic 25");
		Game.Tap ("next");
		Assert.False (Shown ("TableLike(Clone)"));
	}

	[Fact]
	public void ASavedMuteIsAppliedAtStart ()
	{
		Start (("Soudns", 1));
		Level ("classic", 1);
		Solve ("Classic 1");
		Assert.Contains ("sound Puck at 0\n", Printed ());
	}

	[Fact]
	public void SplitterShowsTheTimePanelBelowTheSixthRankAndLoadsTimedModeFromIt ()
	{
		// SpriteRank 4 shows the panel for four seconds instead of loading; 5, the sixth rank,
		// loads scene 1.
		Start (("SpriteRank", 4));
		Game.Tap ("splitter");
		Assert.True (Shown ("TableTime(Clone)"));
		Assert.True (MenuButton.TableTime_Temp_Dest);
		Game.Wait (4);
		Assert.False (Shown ("TableTime(Clone)"));
		Assert.False (MenuButton.TableTime_Temp_Dest);
		Assert.DoesNotContain ("scene 1", Printed ());
		PlayerPrefs.SetInt ("SpriteRank", 5);
		Game.Tap ("splitter");
		Assert.Contains ("scene 1 loaded", Printed ());
		Assert.True (MenuButton.TimeLevelsBool);
	}

	[Fact]
	public void PlayGamesSignsInAtStartReportsANewRankAndIgnoresAnIndexPastTheList ()
	{
		Start ();
		Assert.Contains ("signed in to Play Games", Printed ());
		Level ("classic", 1);
		Finish ("Classic 1");
		Assert.Contains ("achievement ACHIEVEMENT_ID_PLACEHOLDER_1 at 100", Printed ());
		// Index 9 is past the achievement list, so nothing is reported.
		MyGoogleServise.ShowNewAchivement (9);
		Assert.Empty (Printed ());
	}

	[Fact]
	public void TestScriptWritesTest ()
	{
		new GameObject ("test").AddComponent<TestScript> ().Test ();
		Assert.Equal ("Test\n", Printed ());
	}
}
