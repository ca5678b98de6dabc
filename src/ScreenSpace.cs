/*
 * Measures the distance between two world points in the main camera's local space, dropping depth
 * along the view axis; the result is in world units, not pixels.
 */
using UnityEngine;

public class ScreenSpace : Singleton<ScreenSpace>
{
	public static float Distance(Vector3 worldSpot1, Vector3 worldSpot2)
	{
		Vector3 screenSpot1 = Camera.main.transform.InverseTransformPoint(worldSpot1);
		Vector3 screenSpot2 = Camera.main.transform.InverseTransformPoint(worldSpot2);

		Vector3 dr = screenSpot2 - screenSpot1;
		dr.z = 0;
		return dr.magnitude;
	}
}
