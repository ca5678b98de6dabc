/*
 * Once the room stage is at least 1, enabling this object wakes the main character after
 * m_ReactionDelay seconds.
 */
using UnityEngine;

public class WakeUp : MonoBehaviour {
	public enum eAnimationTrigger
	{
		dontCare    = 0,
		wakeUp01    = 1,
		wakeUp02    = 2,
	}
	
	public eAnimationTrigger	m_Animation;
	public float        		m_ReactionDelay = 3f;


	// Use this for initialization
	void Start () {

	}
	
	void CharWakeUp()
	{
		// dontCare maps to -1, wakeUp01 to 1, and any other value to 2.
		Singleton<MainCharacter>.Instance.WakeUp(false, m_Animation == eAnimationTrigger.dontCare ? -1 : m_Animation == eAnimationTrigger.wakeUp01 ? 1 : 2);
	}

	void OnEnable()
	{
		if(RoomMaster.inRoomStage < 1)
			return;
		Invoke("CharWakeUp", m_ReactionDelay);
	}
}
