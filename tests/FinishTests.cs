/*
 * Checks what finishing a level saves and shows: the completed list, the rank with its next
 * threshold, achievements and the ad. Each test seeds PlayerPrefs through Start and then finishes
 * classic level 1 once or more.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FinishTests : Play
{
	/// <summary>
	/// Writes from..to in the saved list's form, e.g. Done (2, 5) gives ",2,3,4,5".
	/// </summary>
	static string Done (int from, int to) => string.Concat (Enumerable.Range (from, to - from + 1).Select (n => "," + n));

	[Fact]
	public void AFinishedLevelIsSavedOnceAndTheFirstRankAwarded ()
	{
		Start ();
		Level ("classic", 1);
		Finish ("Classic 1");
		Assert.Equal (",1", PlayerPrefs.GetString ("Lvlcompleted"));
		Assert.Equal ("Rank 1", Text ("NameRanks"));
		Assert.Equal ("rank icon 1", Sprite ("RankIcon"));
		Assert.Equal (5, PlayerPrefs.GetInt ("NumberRank"));
		// The next threshold is 5, so 4 levels remain after one finished.
		Assert.Equal ("You will reach next rank in 4 levels", Text ("Descript"));
		Assert.Contains ("achievement ACHIEVEMENT_ID_PLACEHOLDER_1", Printed ());
		Game.Tap ("1");
		Finish ("Classic 1");
		Assert.Equal (",1", PlayerPrefs.GetString ("Lvlcompleted"));
		Assert.DoesNotContain ("achievement", Printed ());
		Assert.Equal ("You will reach next rank in 4 levels", Text ("Descript"));
	}

	[Fact]
	public void ReachingTheNextThresholdRaisesTheRank ()
	{
		// Four saved levels plus level 1 make 5, the threshold, so the rank rises and the next
		// threshold is 15, which is 10 levels away.
		Start (("Lvlcompleted", Done (2, 5)), ("NumberRank", 5));
		Level ("classic", 1);
		Finish ("Classic 1");
		Assert.Equal ("Rank 2", Text ("NameRanks"));
		Assert.Equal ("rank icon 2", Sprite ("RankIcon"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SpriteRank"));
		Assert.Equal (15, PlayerPrefs.GetInt ("NumberRank"));
		Assert.Equal ("You will reach next rank in 10 levels", Text ("Descript"));
		Assert.Contains ("achievement ACHIEVEMENT_ID_PLACEHOLDER_2", Printed ());
	}

	[Fact]
	public void OneLevelLeftIsSaidInTheSingularAndTheNameFollowsTheCount ()
	{
		// 13 saved levels plus level 1 make 14, one short of 15.
		Start (("Lvlcompleted", Done (2, 14)), ("NumberRank", 15), ("SpriteRank", 1));
		Level ("classic", 1);
		Finish ("Classic 1");
		Assert.Equal ("You will reach next rank in 1 level", Text ("Descript"));
		Assert.Equal ("Rank 2", Text ("NameRanks"));
		Assert.DoesNotContain ("achievement", Printed ());
	}

	[Fact]
	public void TheAdShowsOnEveryFourthFinish ()
	{
		Start ();
		Level ("classic", 1);
		for (int finish = 1; finish <= 8; finish++) {
			Finish ("Classic 1");
			// Only finishes 4 and 8 show the ad.
			Assert.Equal (finish % 4 == 0, Printed ().Contains ("ad: interstitial shown"));
			Game.Tap ("1");
		}
	}
}
