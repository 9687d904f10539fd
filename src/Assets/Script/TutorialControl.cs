using UnityEngine;

public class TutorialControl : MonoBehaviour
{
	// the tutorial's step: 0 to 5 shown one after another (2: the crowd runs), 6: the end, the crowd stops
	public int state;
	// seconds a step is shown, unless a tap moves on sooner
	public float stepTime = 2f;

	GameManager GM;
	float timer;
	bool done;

	void Start()
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	void Update()
	{
		if (done)
			return;
		if (state < 6)
		{
			timer += Time.deltaTime;
			if (timer >= stepTime || Input.GetMouseButtonUp(0))
			{
				timer = 0;
				state++;
			}
		}
		if (state == 6)
			GM.changeScene = true;
		// ended here, or skipped (SkipTutorial asks GameManager for the main menu)
		if (GM.changeScene || GM.gameState != GameManager.SceneState.TUTORIAL)
		{
			done = true;
			state = 6;
			PlayerPrefs.SetInt("Tutor", 1);
			PlayerPrefs.Save();
			GM.DM.skipTutor = true;
		}
	}
}
