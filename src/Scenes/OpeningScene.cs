using UnityEngine;

// Scene 6, OPENING_SCENE: the map's street (the market on Puspitara), victims fleeing past, Eltaro in the
// chosen costume running after them, and the black screens that close before the run.
public static partial class SceneLoader
{
	static partial void Opening()
	{
		Transform c = Art.Camera().transform;
		OpenigControll OC = new GameObject("OpeningController").AddComponent<OpenigControll>();
		OC.street = Art.Object("Street", null, new Vector3(0, 0, 5f), Art.Sprite("Street", 17.8f, 10f));
		// 0 Puspitara, 1 Burai, 2 Paraiso, 3 Zipang, 4 Freedomia, 5 Bruskovia
		OC.spriteStreet = Art.Sprites("spriteStreet", 6, 17.8f, 10f);
		OC.market = Art.Object("Market", null, new Vector3(0, 2f, 4f), Art.Sprite("Market", 8f, 3f));
		OC.blackscreen = new[] { Art.Object("BlackScreenTop", c, new Vector3(0, 7.5f, 1f), Art.Sprite("BlackScreen", 17.8f, 5f)),
			Art.Object("BlackScreenBottom", c, new Vector3(0, -7.5f, 1f), Art.Sprite("BlackScreen", 17.8f, 5f)) };
		OC.YstartPos = new[] { 7.5f, -7.5f };
		OC.YendPos = new[] { 2.5f, -2.5f };
		OC.zPos = new[] { 0f, -1f, -2f, -3f, -4f };
		// replaced by the costume's Eltaro once he runs in
		OC.Eltaro = GameObject.Find("GameManager").GetComponent<AssetsManager>().ELTARO[0];
	}
}
