/*
 * Starts a ToothBrush's brushing when it enters this trigger and stops it when it leaves; Start
 * deepens the box to 100 so depth does not prevent overlap.
 */
using UnityEngine;

public class DragRecieverMouth : MonoBehaviour
{

	// Use this for initialization
	void Start () {

		BoxCollider boxCollider = GetComponent<BoxCollider>();
		boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y, 100);
	}


	void OnTriggerEnter(Collider collider)
	{
		ToothBrush tb = (ToothBrush)(collider.gameObject.GetComponent(typeof(ToothBrush)));
		if(tb != null)
		{
			tb.StartBrush();
		}
	}
	void OnTriggerExit(Collider collider)
	{
		ToothBrush tb = (ToothBrush)(collider.gameObject.GetComponent(typeof(ToothBrush)));
		if(tb != null)
		{
			tb.StopBrush();
		}
	}
}
