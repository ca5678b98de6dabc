/*
 * Forwards button calls to the attached Animator as the "Action" or "ActionAlt" trigger.
 */
using UnityEngine;

public class BtnController : MonoBehaviour {

	public BtnController()
	{	
	}

	public void Action()
	{
		GetComponent<Animator>().SetTrigger("Action");
	}

	public void ActionAlt()
	{
		GetComponent<Animator>().SetTrigger("ActionAlt");
	}

}
