/*
 * Shifts two eye transforms toward the character's smoothed look-at point. Update restores the
 * rest local positions captured in Start, and LateUpdate then adds a clamped offset to each eye,
 * so offsets never build up across frames.
 */
using UnityEngine;

public class EyeComponent : MonoBehaviour {


	public Transform m_LeftEye;
	public Transform m_RightEye;

	Vector3 m_ZeroLeft, m_ZeroRight;
	Vector3 m_ZeroLeftG,m_ZeroRightG;

	public Vector2 m_MoveScale = new Vector2 (0.00003f, 0.0001f);
	public Vector2 m_MinCorner = new Vector2 (-0.0001f, -0.0002f);
	public Vector2 m_MaxCorner = new Vector2 ( 0.0003f, 0.0002f);

	void Start() {
		m_ZeroLeft = m_LeftEye.localPosition;
		m_ZeroRight = m_RightEye.localPosition;

		m_ZeroLeftG = m_LeftEye.position;
		m_ZeroRightG = m_RightEye.position;

	}

	void Update () {
		m_LeftEye.localPosition = m_ZeroLeft;
		m_RightEye.localPosition = m_ZeroRight;
	}

	void LateUpdate() {
		ProcessEye( m_LeftEye, m_ZeroLeft, m_ZeroLeftG, false );
		ProcessEye( m_RightEye, m_ZeroRight, m_ZeroRightG, true );
	}

	void ProcessEye( Transform eye, Vector3 zeroPos, Vector3 zeroG, bool flipX ) {
		// Uses the world position captured in Start, so the offset depends on where the eye began
		// relative to the camera, not on where it has since moved.
		Vector3 eyeInCamera = Camera.main.transform.InverseTransformPoint( zeroG );
		Vector2 gUV = new Vector2( eyeInCamera.x, eyeInCamera.y );
		float xOffset = - (MainCharacter.Instance.lookAt.x - gUV.x) * m_MoveScale.x;
		float yOffset = - (MainCharacter.Instance.lookAt.y - gUV.y) * m_MoveScale.y;
		// The right eye mirrors the horizontal range, so the two pupils stay within mirror-image
		// corners.
		if ( flipX ) {
			xOffset = Mathf.Clamp( xOffset,- m_MaxCorner.x, - m_MinCorner.x );
		} else 
			xOffset = Mathf.Clamp( xOffset, m_MinCorner.x, m_MaxCorner.x );
		yOffset = Mathf.Clamp( yOffset, m_MinCorner.y, m_MaxCorner.y );
		// The vertical offset is written into local z, not y.
		eye.localPosition = eye.localPosition + new Vector3( xOffset, 0, yOffset );
	}
}
