/*
 * Places victims and obstacles ahead of the character in lanes 0 to 4 by calling the
 * LoadSystemsObject loader, picking a pattern from an index and from Random.Range. Start caches
 * the GameManager found by name and the BackgroundScrolling and ObjectController on this same
 * object, and Init must then supply the loader and character before any LoadPattern method runs.
 * Every spawn x is the character's current x minus GM.DM.eltaroInitPos.x, plus an offset set by
 * the pattern. The mix and victim patterns lower OC.countVictim as they spawn and clamp it at
 * zero; LoadPatternObs never touches it.
 */
using UnityEngine;

public class SpawnSystem : MonoBehaviour
{
	/// <summary>
	/// Set only by Init; every LoadVictim and LoadObstacle call goes through it, so the pattern
	/// methods throw if Init has not run.
	/// </summary>
	private LoadSystemsObject loadObject;
	private GameObject ELTARO;
	private GameManager GM;
	private ObjectController OC;
	private BackgroundScrolling BG;

	/// <summary>
	/// BG and OC come from GetComponent on this GameObject, so BackgroundScrolling and
	/// ObjectController must sit beside this script, or reading BG.transit or OC.countVictim later
	/// throws.
	/// </summary>
	private void Start()
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		BG = GetComponent<BackgroundScrolling>();
		OC = GetComponent<ObjectController>();
	}
	/// <summary>
	/// Must run before any LoadPattern call, since those read ELTARO's position and
	/// EltaroController and call into loadObject.
	/// </summary>
	public void Init(LoadSystemsObject os, GameObject character)
	{
		loadObject = os;
		ELTARO = character;
	}
	// Update is called once per frame
	void Update()
	{
	}

	//Related to Obstacle and Victim
	public void LoadPatternMix(int index)
	{

		float counter = 0;
		int tVictim = 0;
		int tObs = 0;

		// Read fresh on each call, so patterns follow whichever lane the character is in at spawn
		// time.
		int Current = ELTARO.GetComponent<EltaroController>().currentLine;

		switch (index)
		{
			default:											// random victim and obs
				tVictim = Random.Range(0, 5);
				for (int i = 0; i < tVictim; i++)
				{
					if (i != Current)
					{
						// counter is never raised in this branch, so every victim here shares one
						// x and they form a vertical line across lanes 0 to tVictim-1, skipping
						// the character's lane.
						loadObject.LoadVictim(i, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + counter * GM.DM.distanceVictim);
					}
					// The count drops on every loop pass, including the pass where the character's
					// lane is skipped and nothing spawns.
					OC.countVictim--;
					if (OC.countVictim <= 0)
					{
						OC.countVictim = 0;
					}
				}
				// Random.Range with ints excludes the upper bound: during transit tObs is 2 to 5,
				// otherwise 2 or 3.
				if (BG.transit)
				{

					tObs = Random.Range(2, 6);
				}
				else
				{
					tObs = Random.Range(2, 4);
				}

				loadObject.LoadObstacle(Current, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tObs);
				// With tObs drawn from 2 to 5 above, this check is always true here, so one
				// obstacle always costs one count.
				if (tObs >= 2 && tObs <= 5)
				{
					OC.countVictim--;
					if (OC.countVictim <= 0)
					{
						OC.countVictim = 0;
					}
				}
				break;
			case 1:												//random victim and obs behind
				if (BG.transit)
				{
					tObs = Random.Range(2, 6);
				}
				else
				{
					tObs = Random.Range(2, 4);
				}

				loadObject.LoadObstacle(Current, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tObs);
				if (tObs >= 2 && tObs <= 5)
				{
					OC.countVictim--;
					if (OC.countVictim <= 0)
					{
						OC.countVictim = 0;
					}
				}
				// The loop runs tries+1 times, so 1 to 8 attempts; attempts that land on the
				// character's lane spawn nothing.
				int tries = Random.Range(0, 8);
				for (int i = 0; i <= tries; i++)
				{
					tVictim = Random.Range(0, 5);
					if (tVictim != Current)
					{
						loadObject.LoadVictim(tVictim, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + counter * GM.DM.distanceVictim);
						OC.countVictim--;
						if (OC.countVictim <= 0)
						{
							OC.countVictim = 0;
						}
						// counter rises only after a real spawn, so spawned victims sit one
						// distanceVictim apart with no gaps; e.g. Current=1 and lanes 3,1,4 drawn
						// gives lane 3 at +0 and lane 4 at +distanceVictim.
						counter += 1;
					}

				}
				break;
			case 2:
				int variant = Random.Range(0, 3);
				if (variant == 0)											//obs
				{
					if (BG.transit)
					{
						tObs = Random.Range(2, 6);
					}
					else
					{
						// Outside transit the type is fixed at 2 rather than drawn.
						tObs = 2;
					}

					loadObject.LoadObstacle(Current, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tObs);
					if (tObs >= 2 && tObs <= 5)
					{
						OC.countVictim--;
						if (OC.countVictim <= 0)
						{
							OC.countVictim = 0;
						}
					}
				}
				else if (variant == 1)												//Vertical PP
				{
					if (BG.transit)
					{
						tObs = Random.Range(2, 6);
					}
					else
					{
						tObs = 2;
					}

					loadObject.LoadObstacle(Current, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tObs);
					if (tObs >= 2 && tObs <= 5)
					{
						OC.countVictim--;
						if (OC.countVictim <= 0)
						{
							OC.countVictim = 0;
						}
					}
					// Neighbour lanes are added only inside 0 to 4; with Current=0 the obstacles
					// land on lanes 0 and 1.
					if (Current > 0)
					{
						loadObject.LoadObstacle(Current - 1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tObs);
						if (tObs >= 2 && tObs <= 5)
						{
							OC.countVictim--;
							if (OC.countVictim <= 0)
							{
								OC.countVictim = 0;
							}
						}
					}
					if (Current < 4)
					{
						loadObject.LoadObstacle(Current + 1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tObs);
						if (tObs >= 2 && tObs <= 5)
						{
							OC.countVictim--;
							if (OC.countVictim <= 0)
							{
								OC.countVictim = 0;
							}
						}
					}
				}
				else														//horizontal
				{
					// tObs is never assigned in this branch, so all five lanes get type 0 at one x
					// and the 2 to 5 check below never lowers the count.
					for (int i = 0; i < 5; i++)
					{
						loadObject.LoadObstacle(i, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tObs);
						if (tObs >= 2 && tObs <= 5)
						{
							OC.countVictim--;
							if (OC.countVictim <= 0)
							{
								OC.countVictim = 0;
							}
						}
					}
				}
				break;
		}
	}
	public void LoadPatternVictim(int index)
	{
		float counter = 0;
		int tVictim = 0;

		switch (index)
		{
			default:											// horizontal
				for (int i = 0; i < 5; i++)
				{
					// counter stays 0, so the five victims form one vertical line at the same x
					// and the count drops by five.
					loadObject.LoadVictim(i, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + counter * GM.DM.distanceVictim);
					OC.countVictim--;
					if (OC.countVictim <= 0)
					{
						OC.countVictim = 0;
					}
				}
				break;
			case 1:												// random victim
				// tVictim is 2 to 4 and the loop uses <=, giving 3 to 5 victims on random lanes
				// that may repeat, each one distanceVictim further ahead.
				tVictim = Random.Range(2, 5);
				for (int i = 0; i <= tVictim; i++)
				{
					loadObject.LoadVictim(Random.Range(0, 5), ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + counter * GM.DM.distanceVictim);
					OC.countVictim--;
					counter += 1;
					if (OC.countVictim <= 0)
					{
						OC.countVictim = 0;
					}
				}
				break;
			case 2:												// generate oke
				// Five victims on random lanes, counter stepping 0 to 4 so each is one
				// distanceVictim further than the last.
				tVictim = Random.Range(0, 5);
				loadObject.LoadVictim(tVictim, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + counter * GM.DM.distanceVictim);
				counter += 1;
				OC.countVictim--;
				if (OC.countVictim <= 0)
				{
					OC.countVictim = 0;
				}

				tVictim = Random.Range(0, 5);
				loadObject.LoadVictim(tVictim, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + counter * GM.DM.distanceVictim);
				counter += 1;
				OC.countVictim--;
				if (OC.countVictim <= 0)
				{
					OC.countVictim = 0;
				}

				tVictim = Random.Range(0, 5);
				loadObject.LoadVictim(tVictim, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + counter * GM.DM.distanceVictim);
				counter += 1;
				OC.countVictim--;
				if (OC.countVictim <= 0)
				{
					OC.countVictim = 0;
				}

				tVictim = Random.Range(0, 5);
				loadObject.LoadVictim(tVictim, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + counter * GM.DM.distanceVictim);
				counter += 1;
				OC.countVictim--;
				if (OC.countVictim <= 0)
				{
					OC.countVictim = 0;
				}

				tVictim = Random.Range(0, 5);
				loadObject.LoadVictim(tVictim, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + counter * GM.DM.distanceVictim);
				OC.countVictim--;
				if (OC.countVictim <= 0)
				{
					OC.countVictim = 0;
				}

				break;
		}
	}
	/// <summary>
	/// These patterns spawn obstacles only and never change OC.countVictim.
	/// </summary>
	public void LoadPatternObs(int index)
	{
		int variant = 0;
		int tObs = 0;
		int tNarrow = 0;

		int Current = ELTARO.GetComponent<EltaroController>().currentLine;

		switch (index)
		{
			default:											// narrow
				// Half the time the type is 7 or 8, otherwise 0 or 1.
				variant = Random.Range(0, 2);
				if (variant == 1)
				{
					tNarrow = Random.Range(7, 9);
				}
				else
				{
					tNarrow = Random.Range(0, 2);
				}

				int tempNarrowL = Random.Range(0, 3);
				int tempNarrowH = Random.Range(3, 5);
				// i is only the fixed upper bound; e.g. tempNarrowL=1 and tempNarrowH=4 fill lanes
				// 1, 2 and 3, and the band always covers 1 to 4 lanes.
				for (int i = tempNarrowH, j = tempNarrowL; j < i; j++)
				{
					loadObject.LoadObstacle(j, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
				}
				break;
			case 1:											// VP
				tNarrow = Random.Range(0, 2);
				// selectVP is 0 to 3; the default label handles 0.
				int selectVP = Random.Range(0, 4);
				switch (selectVP)
				{
					default:
						loadObject.LoadObstacle(0, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
						loadObject.LoadObstacle(1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
						loadObject.LoadObstacle(1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x - 1f, tNarrow);
						loadObject.LoadObstacle(4, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
						loadObject.LoadObstacle(3, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
						loadObject.LoadObstacle(4, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x - 1f, tNarrow);
						loadObject.LoadObstacle(0, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 1f, tNarrow);
						loadObject.LoadObstacle(3, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 1f, tNarrow);
						break;
					case 1:
						loadObject.LoadObstacle(1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
						loadObject.LoadObstacle(2, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 0.8f, tNarrow);
						loadObject.LoadObstacle(3, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 1.8f, tNarrow);
						loadObject.LoadObstacle(1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 3.5f, tNarrow);
						loadObject.LoadObstacle(3, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x - 2f, tNarrow);
						break;
					case 2:
						int select = Random.Range(0, 3);
						if (select == 0)
						{
							loadObject.LoadObstacle(0, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
							loadObject.LoadObstacle(2, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
							loadObject.LoadObstacle(4, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
						}
						else if (select == 1)
						{
							loadObject.LoadObstacle(0, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 6, tNarrow);
							loadObject.LoadObstacle(2, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
							loadObject.LoadObstacle(4, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x - 6, tNarrow);
						}
						else
						{
							loadObject.LoadObstacle(0, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 5.7f, tNarrow);
							loadObject.LoadObstacle(2, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
							loadObject.LoadObstacle(4, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 2, tNarrow);
						}
						break;
					case 3:
						float seriesCounting = 0;
						// Start lane is 0 to 3 so EltaroSeries + 1 stays within lane 4; the
						// obstacles zigzag between two lanes, each one obsDistance further, with
						// the upper-lane ones pulled back 1.5.
						int EltaroSeries = Random.Range(0, 4);
						loadObject.LoadObstacle(EltaroSeries, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tNarrow);
						seriesCounting++;
						loadObject.LoadObstacle(EltaroSeries + 1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + seriesCounting * GM.DM.obsDistance - 1.5f, tNarrow);
						seriesCounting++;
						loadObject.LoadObstacle(EltaroSeries, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + seriesCounting * GM.DM.obsDistance, tNarrow);
						seriesCounting++;
						loadObject.LoadObstacle(EltaroSeries + 1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + seriesCounting * GM.DM.obsDistance - 1.5f, tNarrow);
						seriesCounting++;
						loadObject.LoadObstacle(EltaroSeries, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + seriesCounting * GM.DM.obsDistance, tNarrow);
						break;
				}
				break;
			case 2:										// generate No one
				tObs = Random.Range(7, 9);
				variant = Random.Range(0, 2);
				// selectNo is the one lane left open, 0 to 4.
				int selectNo = Random.Range(0, 5);
				if (variant == 0)
				{
					for (int i = 0; i < 5; i++)
					{
						if (i != selectNo)
							loadObject.LoadObstacle(i, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tObs);
					}
				}
				else
				{
					// (4 - i) * 3.2 staggers the wall: lane 0 at +12.8, lane 1 at +9.6, down to
					// lane 4 at +0.
					for (int i = 0; i < 5; i++)
					{
						if (i != selectNo)
							loadObject.LoadObstacle(i, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + (4 - i) * 3.2f, tObs);
					}
				}
				break;
			case 3:										// TMA 3

				// During transit the type is fixed at 6, otherwise 0 or 1.
				if (BG.transit)
				{
					tObs = 6;
				}
				else
				{
					tObs = Random.Range(0, 2);
				}
				variant = Random.Range(0, 2);
				if (variant == 0)
				{
					// One to three full five-lane walls, each 6.4 further ahead.
					int selecttma = Random.Range(1, 4);
					for (int i = 0; i < selecttma; i++)
					{
						for (int j = 0; j < 5; j++)
						{
							loadObject.LoadObstacle(j, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + (i * 6.4f), tObs);
						}
					}

				}
				else
				{												// snake
					int seriesNum = Random.Range(3, 6);
					float seriesCounting = 0;
					int EltaroSeries = Random.Range(1, 4);

					// Lanes climb by one and wrap from 4 to 0; e.g. a start of 3 with seriesNum 4
					// gives lanes 3, 4, 0, 1, each one distanceVictim further.
					for (int i = 0; i < seriesNum; i++)
					{
						loadObject.LoadObstacle(EltaroSeries, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + seriesCounting * GM.DM.distanceVictim, tObs);
						seriesCounting += 1;
						EltaroSeries += 1;
						if (EltaroSeries > 4)
							EltaroSeries = 0;
					}
				}
				break;
			case 4:										// TMA 5
				if (BG.transit)
				{
					// During transit half the draws give types 6 to 8, the rest 0 or 1; outside
					// transit it is always 0 or 1.
					variant = Random.Range(0, 2);
					if (variant == 0)
					{
						tObs = Random.Range(6, 9);
					}
					else
					{
						tObs = Random.Range(0, 2);
					}
				}
				else
				{
					tObs = Random.Range(0, 2);
				}
				// Lanes 0, 2 and 4 get obstacles at +0 and at two distanceVictim, and lanes 1 and
				// 3 get one at one distanceVictim between them; when i is 1 the i + 1 spawn is
				// skipped, since lane 2 already has its pair.
				for (int i = 0; i < 3; i++)
				{
					loadObject.LoadObstacle(i * 2, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tObs);
					if (i != 1)
					{ loadObject.LoadObstacle(i + 1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 1 * GM.DM.distanceVictim, tObs); }
					loadObject.LoadObstacle(i * 2, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 2 * GM.DM.distanceVictim, tObs);
				}
				break;
			case 5:                                 // V Nek
				if (BG.transit)
				{
					variant = Random.Range(0, 2);
					if (variant == 0)
					{
						tObs = Random.Range(6, 9);
					}
					else
					{
						tObs = Random.Range(0, 2);
					}
				}
				else
				{
					tObs = Random.Range(0, 2);
				}

				// The character's lane is blocked first, and the neighbour lanes inside 0 to 4 one
				// distanceVictim further on, making a V that points at the player.
				loadObject.LoadObstacle(Current, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x, tObs);
				if (Current + 1 <= 4)
				{
					loadObject.LoadObstacle(Current + 1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 1 * GM.DM.distanceVictim, tObs);
				}
				if (Current - 1 >= 0)
				{
					loadObject.LoadObstacle(Current - 1, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + 1 * GM.DM.distanceVictim, tObs);
				}
				break;
			case 6:  															//hardest obs horizontal
				if (BG.transit)
				{
					variant = Random.Range(0, 2);
					if (variant == 0)
					{
						tObs = Random.Range(6, 9);
					}
					else
					{
						tObs = Random.Range(0, 2);
					}

				}
				else
				{

					tObs = Random.Range(0, 2);
				}
				// The same staggered five-lane wall as the second "No one" variant, but with no
				// open lane.
				for (int i = 0; i < 5; i++)
				{
					loadObject.LoadObstacle(i, ELTARO.transform.position.x - GM.DM.eltaroInitPos.x + (4 - i) * 3.2f, tObs);
				}
				break;
		}
	}
}
