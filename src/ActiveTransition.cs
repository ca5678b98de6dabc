/*
 * Drops an object in from above its resting local position and, when the room leaves, slides it
 * off sideways and destroys it. Start records the resting position, lifts the object by
 * m_DropInHeight and subscribes Leave to both RoomMaster leave delegates. FixedUpdate waits the
 * initial timeout and then a random stagger, and plays the enter sound. It then advances m_InT
 * until it passes 1. Once Leave sets m_OutT to 0, FixedUpdate waits 0.5 seconds and advances
 * m_OutT until the object passes x = ±20 and is destroyed.
 */
using UnityEngine;


public class ActiveTransition : MonoBehaviour
{

	FMOD.Studio.EventInstance m_EnterEvent;
	FMOD.Studio.EventInstance m_LeaveEvent;
	
	public BBEasing.EaseType	m_EaseEnter		= BBEasing.EaseType.spring;
	public BBEasing.EaseType	m_EaseLeave		= BBEasing.EaseType.easeInBack;

	
	public float		m_EnterDuration	= 1;
	public float		m_LeaveDuration	= 1;
	public float		m_StartTOffset	= 0;
	
	
	[FMODUnity.EventRef]
	public string			m_EnterSnd = string.Empty;
	[FMODUnity.EventRef]
	public string			m_LeaveSnd = string.Empty;
	
	    private int m_LeaveCount;
	
	public bool				isIn {
		// m_InT keeps growing past 1 on the final entry step, so true means the entry has fully
		// finished.
		get { return m_InT > 1; }
	}

	/// <summary>
	/// -1 means no leave has started; Leave sets it to 0, which switches FixedUpdate to the leave
	/// branch.
	/// </summary>
	float 					m_OutT			= -1;
	float					m_DropInHeight	= 40;
	
	
	bool					m_Leave2Left	= true;

	private BBEasing.EasingFunction 	m_Ease;
	
	Vector3					m_RefPos;
	float					m_InitialTimeOut	= 1;
	float 					m_TimeOut;
	
	float					m_InT;
	// Use this for initialization
	void Start () {
		RoomMaster.s_DeligatesLeave += Leave;
		RoomMaster.s_DeligatesLeaveFinalScene += Leave;
		m_RefPos = transform.localPosition;
		transform.localPosition	= new Vector3( m_RefPos.x, m_RefPos.y + m_DropInHeight, m_RefPos.z);
		// A random extra 0 to 0.3 seconds keeps objects sharing the same m_StartTOffset from
		// landing in lockstep.
		m_TimeOut			= m_StartTOffset + Random.Range(0f, 0.3f);
		m_InT				= 0;
		
		m_Ease		= BBEasing.GetEasingFunction(m_EaseEnter);
		
		
		if (m_EnterSnd != string.Empty) {
			m_EnterEvent = FMODUnity.RuntimeManager.CreateInstance(m_EnterSnd);
		}
		
		if (m_LeaveSnd != string.Empty) {
			m_LeaveEvent = FMODUnity.RuntimeManager.CreateInstance(m_LeaveSnd);
		}
	}

	void FixedUpdate() {
		if ( ( m_InitialTimeOut -= Time.deltaTime) > 0 ) {
			return;
		}
		
		if (m_InT <= 1) { // 1 == In case!
			if ( m_TimeOut > 0 ) {
				// The step on which the stagger runs out only plays the enter sound. Entry motion
				// begins on the next step because m_TimeOut is then no longer positive.
				if ( (m_TimeOut-=Time.deltaTime) > 0) {
					return;
				}
				Enter(); // sounds
			} else {
				m_InT += (Time.deltaTime/ m_EnterDuration);
				UpdateEnter();
			}
		} else if (m_OutT >=0){
			if ( (m_TimeOut -= Time.deltaTime)  > 0) {
				return;
			}
			m_OutT += (Time.deltaTime/ m_LeaveDuration);
			UpdateLeave();
		} else if (m_LeaveDuration<0) { // actually == -1, no leave required!
			this.enabled = false;
		}
	}
	
	void Enter() {
		if (m_EnterEvent != null) {
			m_EnterEvent.start();
		}
	}
	
	void UpdateEnter() {
		// Eases from the raised height down to rest. The Min clamp keeps t at 1 once m_InT
		// overshoots on the last step.
		float newY = (m_Ease(m_RefPos.y + m_DropInHeight, m_RefPos.y, Mathf.Min(1, m_InT)));
		
		// Overshoot below rest is mirrored upward. With a rest y of 0 and an eased value of -2,
		// the object is placed at 2, so it never sinks below its resting height.
		if (newY < m_RefPos.y) {// bounce in case
			newY = m_RefPos.y + (m_RefPos.y - newY);
		}
		
		transform.localPosition = new Vector3(m_RefPos.x, newY , m_RefPos.z);
	}
	
	void UpdateLeave() {
		
		// The target x is a fixed ±20 in local space, not an offset from the start. UpdateLeave
		// destroys the object once it moves past either limit.
		float sign = (m_Leave2Left)? -20:20;
		
		float newX = m_Ease(m_RefPos.x, sign, m_OutT);
		
		transform.localPosition = new Vector3(newX , m_RefPos.y, m_RefPos.z) ;
		
		if (transform.localPosition.x < -20.0f || transform.localPosition.x >20) {
			Destroy(this.gameObject);
		}
	}
	

	public void Leave() {
		// A leave that arrives before entry has finished removes the object at once, with no exit
		// animation.
		if ( m_InT <= 1) {
			Destroy(this.gameObject);
			return;
		}

		// The side is chosen from the world position: objects left of x = 0 exit to the left.
		m_Leave2Left	= transform.position.x<0;
		
		    m_LeaveCount++;
		    // Only the first Leave starts the exit. Later calls are logged and ignored.
		    if (m_LeaveCount >1){
		        print("LEAVE ALARM!!!! "+transform.name);
		        return;
		    }
		    
		    print("LEAVE ok "+transform.name);
		    
		    if (m_LeaveEvent != null) {
		        m_LeaveEvent.start();
		    }
		
		m_Ease		= BBEasing.GetEasingFunction(m_EaseLeave);
		// The 0.5 second delay is consumed by the leave branch of FixedUpdate before m_OutT starts
		// to advance.
		m_TimeOut	= 0.5f;
		
		// Unsubscribing here keeps later room leaves from reaching an object that is already
		// exiting.
		RoomMaster.s_DeligatesLeave -= Leave;
		RoomMaster.s_DeligatesLeaveFinalScene -= Leave;
		
		m_OutT = 0;
	}
	
	void OnBecameInvisible() {
		// Only objects that have started leaving are destroyed when they go off camera. Objects
		// hidden before or during entry stay alive.
		if (m_OutT>=0) {
			Destroy(this.gameObject); // we are from Left and Right
		}
	}
	
	void OnDestroy() {
		// The delegates are only detached while the RoomMaster singleton still exists.
		if (Singleton<RoomMaster>.isExisting) {
			RoomMaster.s_DeligatesLeave -= Leave;
			RoomMaster.s_DeligatesLeaveFinalScene -= Leave;
		}
		if (m_EnterEvent != null) {
			m_EnterEvent.release();
		}
		if (m_LeaveEvent != null) {
			m_LeaveEvent.release();
		}
	}
}
