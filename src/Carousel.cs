/*
 * Spins a ring of transforms around this object's position in response to horizontal swipes from
 * the FullScreenSwipe singleton. Each frame Update turns the swipe into an angular velocity in
 * degrees per second and adds it to the angle along with a snapping velocity. It then wraps the
 * angle into 0 to 360 and places the items evenly on a circle of m_Radius in the XY plane.
 */
using UnityEngine;

public class Carousel : MonoBehaviour {
	public float m_SwipeScale = 0.5f;
	[Range( 0f, 1f )]
	public float m_SwipeDamp = 0.2f;
	public float m_SnapV = 20f;
	[Range( 0.9f, 1f )]
	public float m_Damp = 0.95f;
	public float m_Radius = 20f;

	public float m_SnapVelScale = 1;
	public float m_SnapVelSmooth = 0.1f;



	public Transform[] m_Items;

	float m_AStep = 120;

	public float m_CurPos;
	public float m_CurVel;

	float m_CurSnapTgt;
	float m_DampV;
	float m_SnapCurVel;

	int m_Count;

	// Use this for initialization
	void Start () {
		m_Count = m_Items.Length;
		// Angular spacing between neighbouring items: three items give 120 degrees. m_Items must
		// be non-empty here.
		m_AStep = 360f / m_Count;
	}
	
	// Update is called once per frame
	void Update () {
		UpdateSwipe();
		ApplyMove();
		ApplySnap();
		ClampRange();
		UpdateItems();
	}

	void ApplyMove() {
		m_CurPos	+= m_CurVel * Time.deltaTime;
		m_CurPos	+= m_SnapCurVel * Time.deltaTime;
	}

	void ApplySnap() {

		// Above 15 degrees per second snapping is switched off, so a fast swipe keeps its
		// momentum. Example with 120-degree steps: at 130 degrees the nearest slot is round(1.08)
		// = 1, so the target is 120 and the raw snap velocity is -10 times m_SnapVelScale, eased
		// in by m_SnapVelSmooth.
		if ( Mathf.Abs( m_CurVel ) > 15f ) {
			m_SnapCurVel = 0;
			return;
		}

		int snap = (int)Mathf.Round( m_CurPos / m_AStep );
		m_CurSnapTgt = snap * m_AStep;
		float velCurSnap = ( m_CurSnapTgt - m_CurPos ) * m_SnapVelScale;
		m_SnapCurVel = Mathf.Lerp( m_SnapCurVel, velCurSnap, m_SnapVelSmooth );
	}

	void ApplySnap2() {
		if ( Singleton<FullScreenSwipe>.Instance.hasSwipe ) {
			m_DampV = m_CurVel;
			return;
		}
		int snap = (int)Mathf.Round( m_CurPos / m_AStep );
		m_CurSnapTgt = snap * m_AStep;
		m_CurPos = Mathf.SmoothDampAngle( m_CurPos, m_CurSnapTgt, ref m_DampV, 0.01f, m_SnapV );
	}

	void ClampRange() {
		while( m_CurPos < 0 ) m_CurPos += 360;
		while( m_CurPos > 360 ) m_CurPos -= 360;
	}

	void UpdateSwipe() {
		if ( Singleton<FullScreenSwipe>.Instance.hasSwipe ) {
			m_CurVel = Mathf.Lerp( m_CurVel, Singleton<FullScreenSwipe>.Instance.swipe.x * m_SwipeScale, m_SwipeDamp );
			return;
		}
		m_CurVel *= m_Damp;
	}

	void UpdateItems() {

		for( int i=0; i<m_Items.Length; i++ ) {
			// Item i sits m_AStep * i degrees ahead of the current angle. Sine gives x and cosine
			// gives y, so angle 0 puts an item straight above the centre.
			float ia = m_AStep * i + m_CurPos;
			ia *= Mathf.Deg2Rad;
			Vector3 iPos = Vector3.zero;
			iPos.y = Mathf.Cos( ia );
			iPos.x = Mathf.Sin( ia );
			iPos *= m_Radius;
			m_Items[i].position = transform.position + iPos;
		}

	}
}
