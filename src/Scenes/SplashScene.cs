/*
 * Builds the first scene: a camera, the splash sprite driven by SplashController, and the
 * GameManager object, which gets six audio sources, the data and asset managers and AccessDB. It
 * then loads one clip for each name of the sound and music enums and has each prefab group fill
 * that AssetsManager.
 */
using UnityEngine;

// Scene 0, SPLASH: the GameManager object (kept across scenes by GameManager.Init) with the game's data,
// assets, sounds and music, and the splash.
public static partial class SceneLoader
{
	static void Splash()
	{
		Art.Camera();
		Art.Object("Splash", null, Vector3.zero, Art.Sprite("Splash", 8.54f, 4.8f)).AddComponent<SplashController>();

		GameObject go = new GameObject("GameManager");
		GameManager GM = go.AddComponent<GameManager>();
		GM.music = go.AddComponent<AudioSource>();
		GM.audioSlash = go.AddComponent<AudioSource>();
		GM.audioDash = go.AddComponent<AudioSource>();
		GM.audioRoll = go.AddComponent<AudioSource>();
		GM.audioExplosion = go.AddComponent<AudioSource>();
		GM.audioShot = go.AddComponent<AudioSource>();
		GM.DM = go.AddComponent<DataManager>();
		GM.AM = go.AddComponent<AssetsManager>();
		go.AddComponent<AccessDB>();

		// Each clip is named after an enum name, and clips are stored in the order that
		// Enum.GetNames returns.
		string[] sounds = System.Enum.GetNames(typeof(GameManager.NameAudio));
		GM.sfx = new AudioClip[sounds.Length];
		for (int i = 0; i < sounds.Length; i++)
			GM.sfx[i] = Art.Clip(sounds[i], 0.3f);
		string[] music = System.Enum.GetNames(typeof(GameManager.NameMusic));
		GM.musicList = new AudioClip[music.Length];
		for (int i = 0; i < music.Length; i++)
			GM.musicList[i] = Art.Clip(music[i], 90f);

		AssetsManager AM = GM.AM;
		MenuPrefabs(AM);
		MapSelectPrefabs(AM);
		ShopPrefabs(AM);
		RunPrefabs(AM);
		BossPrefabs(AM);
		GameOverPrefabs(AM);
	}
}
