using UnityEngine;

// What the scene files held, in code: builds scene i (GameManager.SceneState) when the engine loads it.
// Each scene and each group of prefabs is written in a file of its own.
public static partial class SceneLoader
{
	public static void Build(int index)
	{
		switch ((GameManager.SceneState)index)
		{
			case GameManager.SceneState.SPLASH: Splash(); break;
			case GameManager.SceneState.TUTORIAL: Tutorial(); break;
			case GameManager.SceneState.MAIN_MENU: MainMenu(); break;
			case GameManager.SceneState.MAP_SELECT: MapSelect(); break;
			case GameManager.SceneState.COSTUME_SELECT: CostumeSelect(); break;
			case GameManager.SceneState.INGAME: Ingame(); break;
			case GameManager.SceneState.OPENING_SCENE: Opening(); break;
		}
	}

	static partial void Tutorial();
	static partial void MainMenu();
	static partial void MapSelect();
	static partial void CostumeSelect();
	static partial void Ingame();
	static partial void Opening();

	// The prefabs that AssetsManager holds, one group a file.
	static partial void MenuPrefabs(AssetsManager AM);
	static partial void MapSelectPrefabs(AssetsManager AM);
	static partial void ShopPrefabs(AssetsManager AM);
	static partial void RunPrefabs(AssetsManager AM);
	static partial void BossPrefabs(AssetsManager AM);
	static partial void GameOverPrefabs(AssetsManager AM);
}
