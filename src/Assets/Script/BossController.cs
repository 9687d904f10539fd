using UnityEngine;

public class BossController : MonoBehaviour
{
	public GameObject Boss;
	public int bossLevel;
	public bool bossLoaded;
	public bool loadFinish;
	public bool bossTargeted;
	public bool finishedRage;
	public bool rocketLaunched;
	public float health;
	public int currentLine;

	public int SVB;
	public float countTimerAtk;
	public float timerDoAttack;

	public void BossHit()
	{
	}

	public void AndroidHit()
	{
	}

	public void ShootBossHit()
	{
	}

	public void ShootBossMiss()
	{
	}
}
