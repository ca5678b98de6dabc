using UnityEngine;

public class Utils2D {

	/// <summary>
	/// The z of the 3D cross product: positive when b turns counter-clockwise from a.
	/// </summary>
	public static float Cross( Vector2 a, Vector2 b ) {
		return a.x * b.y - a.y * b.x;
	}
}
