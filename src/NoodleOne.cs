/*
 * Builds a hinged chain of segments from a prototype and lets it be eaten one segment at a time.
 * WakeUp generates the chain and hides the sleeping object. The first segment is kinematic, has no
 * hinge and is parented here, and each later segment is hinged to the one before. UpdateEating is
 * called repeatedly to pull the head toward the eat spot, drop it when close enough and promote
 * the next segment to head. It destroys this object after the last one.
 */
using UnityEngine;
using System.Collections.Generic;

public class NoodleOne : MonoBehaviour {
	
	
	public GameObject	m_SegmentProto;
	public int			m_SegCount	= 10;
	public float		m_SegStep	= 3;
	
	public Transform	m_SleepObject;
	
	public float		m_EatSpeed	= 1;
	public float		m_EatDelatTrh	= 0.2f;
	private Vector3		m_ToEatSpot;
	
	public enum eNoodleState {
		sleep,
		drag,
		eat
	}
	
	
	private eNoodleState	m_State;
	public eNoodleState		state {
		get { return m_State; }
	}
	
	/// <summary>
	/// The first WakeUp drops this from 1 to 0 and generates the chain. It is then set to -5, so
	/// later calls keep decrementing away from 0 and never generate again.
	/// </summary>
	private int				m_WakeUpDelay = 1;
	
	/// <summary>
	/// Index 0 is always the current head, the only kinematic segment without a hinge.
	/// </summary>
	private List<GameObject>	m_TheChain = new List<GameObject>(); // first to last
	
	// Use this for initialization
	void Start () {
		
	}
	
	void Generate() {
		m_SleepObject.gameObject.SetActive(false);
		Vector3 target = transform.position;
		Quaternion	rot	  = transform.rotation;
		GameObject prevSeg = null;
		for (int i = 0; i < m_SegCount; i++) {
			GameObject seg = (GameObject)Instantiate(m_SegmentProto, target, rot);
			if (prevSeg == null) {
				Destroy(seg.GetComponent<HingeJoint>());
				seg.GetComponent<Rigidbody>().isKinematic = true;
				seg.transform.SetParent(this.transform);
			} else {
				seg.GetComponent<HingeJoint>().connectedBody		= prevSeg.GetComponent<Rigidbody>();
			}
			
			m_TheChain.Add ( seg );
			prevSeg = seg;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void WakeUp() {
		m_WakeUpDelay--;
		if ( m_WakeUpDelay != 0) return;
		
		m_WakeUpDelay = -5;
		Generate();
		
	}
	
	public void EatMe() {
		m_ToEatSpot = transform.position;
		// EatMe targets the noodle's own position; EatToPos can move the target afterwards.
		m_State = eNoodleState.eat;
	}
	
	public void EatToPos(Vector3 eatPos) {
		m_ToEatSpot = eatPos;
	}
	
	public bool UpdateEating() {
		// StepEating runs only when the head is within m_EatDelatTrh, removing one segment per
		// call. The chain must already exist, or indexing the head fails.
		if( (Vector3.Distance(m_ToEatSpot, m_TheChain[0].transform.position) < m_EatDelatTrh) &&
			StepEating() ) {
			Destroy(this.gameObject);
			return true;
		}
		
		// After a step this moves the newly promoted head, so the next segment starts approaching
		// in the same call.
		m_TheChain[0].transform.position = Vector3.MoveTowards( m_TheChain[0].transform.position, m_ToEatSpot, m_EatSpeed * Time.deltaTime);
		
		
		return false;
	}
	
	bool StepEating() {
		GameObject item = m_TheChain[0];
		
		m_TheChain.RemoveAt(0);
		
		bool wasLast = m_TheChain.Count == 0;
		
		if (!wasLast) {
			GameObject next = m_TheChain[0];
			// The new head is made kinematic and unhinged so it can be positioned directly while
			// the rest of the chain hangs from it.
			next.GetComponent<Rigidbody>().isKinematic = true;
			Destroy(next.GetComponent<HingeJoint>());
		}
		
		Destroy(item);
		return wasLast;
	}
	
	void OnDestroy() {
	}
}
