using UnityEngine;

// A victim or an obstacle of the run. LoadSystemsObject places it and moves victims by moveSpeed;
// ObjectController reads its state: NORMAL in the street, ESCAPE once fled or passed, INTARGET while
// Eltaro dashes at it, DIE once slashed (ObjectController then counts and removes it).
public class ObjectScript : MonoBehaviour
{
	public enum StateVictim { NORMAL, ESCAPE, INTARGET, DIE };

	public ObjectController.ObjectType tipe;
	public StateVictim state;
	public int currentLine;
	public float moveSpeed;
	// the victim's kind (its "AnimVictim" animation), as the daily kill missions name it
	public int index;
	public float startPosx;

	public void Init(ObjectController.ObjectType type)
	{
		tipe = type;
		state = StateVictim.NORMAL;
	}
}
