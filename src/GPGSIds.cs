/// <summary>
/// Play Games resource ids, placeholders like the achievement ids in MyGoogleServise.
/// </summary>
public static class GPGSIds
{
		public const string leaderboard_score = "LEADERBOARD_ID_PLACEHOLDER";
}
