using UnityEngine;

public class ObjectScript : MonoBehaviour
{
	public enum StateVictim { NORMAL, ESCAPE, INTARGET, DIE };

	public ObjectController.ObjectType tipe;
	public StateVictim state;
	public int currentLine;
	public float moveSpeed;
	public int index;
	public float startPosx;

	public void Init(ObjectController.ObjectType type)
	{
	}
}
