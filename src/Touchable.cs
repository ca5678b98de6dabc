using UnityEngine;

/// <summary>
/// Base of everything TouchTracer can route a finger to: the touch begins on it, may move, and ends.
/// </summary>
public abstract class Touchable : MonoBehaviour {

	public abstract void ToucheOn( InputMaster.ATouch aTouch, Vector3 touchPos );

	public abstract void ToucheOff( InputMaster.ATouch aTouch );

	public virtual void ToucheMove( InputMaster.ATouch aTouch ) {
	}

	void OnDestroy() {
		// Frees the finger that may still be routed to this object.
		TouchTracer tracer = (TouchTracer)FindObjectOfType( typeof( TouchTracer ) );
		if ( tracer != null )
			tracer.TouchableRemoved( this );
	}
}
