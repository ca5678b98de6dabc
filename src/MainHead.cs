/*
 * Makes the head touchable and rocks it in every LateUpdate. An eased oscillation from VglValue,
 * faded in only while the character is idle, is added to a tilt toward the joy spot. The sum is
 * applied as a y rotation through Rotate, and releasing a touch makes the character react.
 */
using UnityEngine;


[RequireComponent( typeof( BoxCollider ) )]
public class MainHead : Touchable {

	public float m_ShakeDelta = 10f;
	public float m_ShakeT = 2f;
	public float m_ShakeTVariance = 0.5f;
	public float m_ShakeCoolT = 2f;
	[Range( 0.1f, 1 )]
	public BBEasing.EaseType	m_ShakeEase	= BBEasing.EaseType.easeInOutSine;

	float m_ShakeBlendAmmount = 0;

	VglValue	m_Shake;

	// Use this for initialization
	void Start () {
		gameObject.layer = LayerMask.NameToLayer("Touchable");
		m_Shake = new VglValue( BBEasing.GetEasingFunction( m_ShakeEase ), 0f, m_ShakeDelta, m_ShakeT, m_ShakeTVariance, m_ShakeCoolT, m_ShakeTVariance );
	}
	
	// Update is called once per frame
	void Update () {
		float tgtShake	= MainCharacter.Instance.IsIdle() ? 1f : 0f;
		// Eases 30 percent per frame toward 1 when idle and toward 0 otherwise, so the shake fades
		// out instead of stopping abruptly.
		m_ShakeBlendAmmount = Mathf.Lerp( m_ShakeBlendAmmount, tgtShake, 0.3f );
	}

	void LateUpdate() {
		DoRotoRoll();
	}

	float m_JoyTilt;

	void DoRotoRoll() {
		
		m_Shake.Update();
		
		Vector3 drot = Vector3.zero;
		drot.y = m_Shake.current * m_ShakeBlendAmmount;

		Vector3 lookSpot = MainCharacter.Instance.joySpot;
		float jtilt = 0f;
		if ( lookSpot != Vector3.zero ) {
			// Joy spots more than 8 units to either side, or below y 23, give no tilt. Otherwise
			// the tilt is x pushed 4 further from centre: x 3 gives 7 and x -6 gives -10, capped
			// to plus or minus 12.
			if ( Mathf.Abs( lookSpot.x ) > 8f || lookSpot.y < 23f  ) {
				jtilt = 0;
			} else
			if ( lookSpot.x > 0f ) {
				jtilt = 4f + lookSpot.x;
			} else {
				jtilt = -4f + lookSpot.x;
			}
			jtilt = Mathf.Clamp( jtilt, -12f, 12f );
		}
		m_JoyTilt = Mathf.Lerp( m_JoyTilt, jtilt, 0.075f );
		drot.y += m_JoyTilt;
		transform.Rotate( drot );
	}

	public override void ToucheOff( InputMaster.ATouch aTouch ) {
		MainCharacter.Instance.React();
	}

	public override void ToucheOn( InputMaster.ATouch aTouch, Vector3 touchPos ) {
	}
}
