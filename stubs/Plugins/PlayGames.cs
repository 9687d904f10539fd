// Stand-in for the Google Play Games sign-in plug-in (GooglePlayGames): the local player that Social signs in.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;
		string defaultLeaderboard;

		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
		public static PlayGamesPlatform Activate() { return Instance; }

		public string GetUserId() { return Social.localUser.authenticated ? Social.localUser.id : "0"; }
		public string GetUserEmail() { return Social.localUser.authenticated ? Social.localUser.id + "@localhost" : ""; }
		public void SetDefaultLeaderboardForUI(string leaderboardId) { defaultLeaderboard = leaderboardId; }
	}
}
