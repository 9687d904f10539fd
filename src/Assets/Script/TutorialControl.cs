using UnityEngine;

public class TutorialControl : MonoBehaviour
{
	public int state;
}
