using UnityEngine;

// The prefabs of the opening and the run: Eltaro in each costume (his art; ObjectController adds his scripts
// in the run), his rage shadows and slashes, the victim, each map's obstacles, the police bullet, explosions,
// the white flash, the power-up, and each map's streets (held by the run's ObjectController).
public static partial class SceneLoader
{
	// four streets a map (street, transit, second street, transit back), the maps in DataManager.MapName order
	static GameObject[] streets;

	static partial void RunPrefabs(AssetsManager AM)
	{
		AM.ELTARO = new GameObject[11];
		for (int i = 0; i < AM.ELTARO.Length; i++)
		{
			AM.ELTARO[i] = Animated("Eltaro", "ELTARO[" + i + "]", 0.32f, 0.32f);
			AM.ELTARO[i].AddComponent<BoxCollider2D>();
		}
		AM.ELTARO_SHADOW = new[] { Animated("Shadow", "ELTARO_SHADOW[0]", 0.32f, 0.32f), Animated("Shadow", "ELTARO_SHADOW[1]", 0.4f, 0.5f) };
		AM.ELTARO_RAGE1_SLASH = Art.Sprites("ELTARO_RAGE1_SLASH", 2, 0.4f, 0.4f);
		AM.ELTARO_RAGE2_SLASH = Art.Sprites("ELTARO_RAGE2_SLASH", 2, 0.4f, 0.4f);
		AM.EltaroFace = Art.Sprites("EltaroFace", 3, 0.8f, 0.8f);
		AM.victim = Animated("Victim", "victim", 0.16f, 0.24f);

		// Police1 to Police4 are the police that LoadSystemsObject arms; Barrel and Cone count for their achievements
		string[] obstacles = { "Barrel", "Cone", "Police1", "Police2", "Police3", "Police4", "Landmine", "PoliceCar", "Roadblock" };
		string[] fields = { "obstacle1st", "obstacle2nd", "obstacle3rd", "obstacle4th", "obstacle5th", "obstacle6th" };
		GameObject[][] lists = new GameObject[fields.Length][];
		for (int m = 0; m < fields.Length; m++)
		{
			lists[m] = new GameObject[obstacles.Length];
			for (int i = 0; i < obstacles.Length; i++)
				lists[m][i] = Scaled(obstacles[i], fields[m] + "[" + i + "]", 0.2f, 0.3f);
		}
		AM.obstacle1st = lists[0];
		AM.obstacle2nd = lists[1];
		AM.obstacle3rd = lists[2];
		AM.obstacle4th = lists[3];
		AM.obstacle5th = lists[4];
		AM.obstacle6th = lists[5];

		AM.bulletObjects = new GameObject[3];
		for (int i = 0; i < 3; i++)
			AM.bulletObjects[i] = Scaled("Bullet", "bulletObjects[" + i + "]", 0.06f, 0.03f);
		AM.miniExplosion = Animated("Explosion", "miniExplosion", 0.3f, 0.3f);
		AM.largeExplosion = Animated("Explosion", "largeExplosion", 0.6f, 0.6f);
		AM.whiteScreen = Engine.Prefab(() => Art.Object("whiteScreen", null, Vector3.zero, Art.Sprite("whiteScreen", 17.8f, 10f)));
		AM.PowerUp = Art.Sprites("PowerUp", 3, 0.1f, 0.1f);
		AM.PU = Scaled("PU", "PowerUp[0]", 0.1f, 0.1f);
		PowerUp powerUp = AM.PU.AddComponent<PowerUp>();
		powerUp.moveSpeed = 2f;
		powerUp.fadeSpeed = 3f;

		// the game-over panel's background for each map, which the run's game over shows
		AM.GOBackground = Art.Sprites("GOBackground", 7, 17.8f, 10f);

		streets = new GameObject[24];
		for (int i = 0; i < streets.Length; i++)
			streets[i] = Engine.Prefab(() => Art.Object("Street", null, Vector3.zero, Art.Sprite("street[" + i + "]", 20.48f, 10f)));
	}

	// A prefab of pixel art shown six times its size, as the run's objects are.
	static GameObject Scaled(string name, string sprite, float width, float height)
	{
		return Engine.Prefab(() =>
		{
			GameObject go = Art.Object(name, null, Vector3.zero, Art.Sprite(sprite, width, height));
			go.transform.localScale = new Vector3(6, 6, 1);
			return go;
		});
	}

	static GameObject Animated(string name, string sprite, float width, float height)
	{
		GameObject go = Scaled(name, sprite, width, height);
		go.AddComponent<Animator>();
		return go;
	}
}
