using UnityEngine;

/// <summary>
/// A prop the finger drags on the drag plane; let go, a spring per axis pulls it back to its rest point
/// plus extraOffset. Sends DragActorDragStart, DragActorDragEnd and, once back, DragActorEnterIdle.
/// </summary>
[RequireComponent( typeof( BoxCollider ) )]
public class DragSprigFixed : Touchable {

	public Vector3 extraOffset;

	Vector3 m_RestPos;
	Spring[] m_Springs = { new Spring(), new Spring(), new Spring() };
	bool m_IsDragged;
	Vector3 m_DragPos;
	bool m_IsIdle = true;

	void Start () {
		gameObject.layer = LayerMask.NameToLayer( "Touchable" );
		// Local, so the rest point moves with the room it stands in.
		m_RestPos = transform.localPosition;
		for ( int i = 0; i < 3; i++ )
			m_Springs[i].Reset( m_RestPos[i] );
	}

	void Update () {
		// Held, it stays under the finger every frame, so others may offset it for this frame only.
		if ( m_IsDragged ) {
			transform.position = Camera.main.ScreenToWorldPoint( m_DragPos );
			return;
		}

		Vector3 pos = transform.localPosition;
		bool isOver = true;
		for ( int i = 0; i < 3; i++ ) {
			m_Springs[i].SetTarget( m_RestPos[i] + extraOffset[i] );
			m_Springs[i].Update();
			pos[i] = m_Springs[i].GetValue();
			isOver &= m_Springs[i].IsOver();
		}
		transform.localPosition = pos;

		if ( isOver && !m_IsIdle ) {
			m_IsIdle = true;
			SendMessage( "DragActorEnterIdle", SendMessageOptions.DontRequireReceiver );
		}
	}

	public override void ToucheOn( InputMaster.ATouch aTouch, Vector3 touchPos ) {
		m_IsDragged = true;
		m_IsIdle = false;
		ToucheMove( aTouch );
		SendMessage( "DragActorDragStart", SendMessageOptions.DontRequireReceiver );
	}

	public override void ToucheMove( InputMaster.ATouch aTouch ) {
		m_DragPos = aTouch.position;
		m_DragPos.z = MainCharacter.Instance.dragPlaneZ;
	}

	public override void ToucheOff( InputMaster.ATouch aTouch ) {
		m_IsDragged = false;
		// The springs take over from where the finger left the prop.
		for ( int i = 0; i < 3; i++ ) {
			m_Springs[i].SetValue( transform.localPosition[i] );
			m_Springs[i].SetSpeed( 0f );
		}
		SendMessage( "DragActorDragEnd", SendMessageOptions.DontRequireReceiver );
	}
}
