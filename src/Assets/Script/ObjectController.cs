using UnityEngine;
using System.Collections.Generic;

public class ObjectController : MonoBehaviour
{
	public enum ObjectType { Victim, Obstacle };

	public GameObject ELTARO;
	public GameObject alert;
	public BackgroundScrolling BG;
	public GameOverController GO;

	public List<GameObject> objectInCommand = new List<GameObject>();
	public List<int> lineObsActive = new List<int>();

	public float globalSpeed;
	public int countVictim;
	public bool transit;
	public bool shake;
	public bool testOnce;

	public int healthMultiplier;
	public int rageMultiplier;
	public int scoreMultiplier;

	public void SetAlertEltaro(bool show)
	{
	}

	public void InitShake(float interval, float minOffset, float maxOffset, float duration)
	{
	}

	public void StopShake()
	{
	}

	public void ConfirmBuyRage(int level)
	{
	}
}
