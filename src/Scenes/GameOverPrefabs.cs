using UnityEngine;

// The game-over panel's button faces that GOMenuController swaps on a tap.
public static partial class SceneLoader
{
	static partial void GameOverPrefabs(AssetsManager AM)
	{
		// 0/1 Main menu up/down, 2/3 Reincarnate up/down, 4/5 Play again up/down, 6/7 Leaderboard down/up,
		// 8/9 Submit up/down, 10/11 Next up/down
		AM.GOButton = Art.Sprites("GOButton", 12, 0.4f, 0.2f);
	}
}
