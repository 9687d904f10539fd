using UnityEngine;

public class AssetsManager : MonoBehaviour
{
	// Eltaro, one per costume:
	// 0 TheMan, 1 ColdDrifter, 2 Oyabun, 3 Pathfinder, 4 Rider, 5 Trucker,
	// 6 Bergbreaker, 7 Shadow, 8 Treader, 9 Brave, 10 Warrior
	public GameObject[] ELTARO;
	// rage 1, rage 2
	public GameObject[] ELTARO_SHADOW;
	public Sprite[] ELTARO_RAGE1_SLASH;
	public Sprite[] ELTARO_RAGE2_SLASH;
	// normal, rage 1, rage 2
	public Sprite[] EltaroFace;

	public GameObject victim;
	// obstacles of each map (1st = Indonesia ... 6th = Russia)
	public GameObject[] obstacle1st;
	public GameObject[] obstacle2nd;
	public GameObject[] obstacle3rd;
	public GameObject[] obstacle4th;
	public GameObject[] obstacle5th;
	public GameObject[] obstacle6th;
	// 0 rocket target, 1 bullet, 2 grenade
	public GameObject[] bulletObjects;
	public GameObject miniExplosion;
	public GameObject largeExplosion;
	public GameObject whiteScreen;
	public GameObject PU;
	public Sprite[] PowerUp;

	public GameObject PopConfirm;
	public GameObject PopIMShop;
	public GameObject PopQuit;
	public GameObject PopDailyLogin;
	public GameObject PopUp_Setting;

	public GameObject bg_MainMenu;
	public GameObject tittle_Eltaro;
	public Sprite[] MenuButton;
	public Sprite[] SettingButton;
	// costume titles, shown on costume select
	public Sprite[] tittleEltaro;
	// game-over background: 0 Indonesia, 1 Brazil, 2 Brazil (transit), 3 America, 4 Arab, 5 Japan, 6 Russia
	public Sprite[] GOBackground;
	public Sprite[] GOButton;
}
