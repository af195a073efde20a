// Stand-in for the Google Play Games plug-in, a sign-in service: Activate makes it Social's active
// platform, the local player signs in with success, and reports are printed and answered with success.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public ILocalUser localUser { get; } = new PlayGamesLocalUser ();

		public static PlayGamesPlatform Activate ()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform ();
			Social.Active = platform;
			return platform;
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Engine.Print ("achievement " + achievementID + " at " + progress);
			callback (true);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			Engine.Print ("score " + score + " on " + board);
			callback (true);
		}
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		public void Authenticate (Action<bool> callback)
		{
			Engine.Print ("signed in to Play Games");
			callback (true);
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	/// <summary>The plug-in's invitation type, named by the game's delegate; nothing here makes one.</summary>
	public class Invitation
	{
	}
}
