using UnityEngine;

public class CompleteWakeUp : MonoBehaviour {
	public float		m_AutoTimeOut	= 60;

	public float		m_CloseTimeout	= 10;
	
	// Use this for initialization
	void Start () {
		m_CloseTimeout	= m_AutoTimeOut;
	}
	
	// Update is called once per frame
	void Update () {
		// Completes on timeout or when the character is awake after the first room stage.
		if ( ( m_CloseTimeout -= Time.deltaTime) <= 0 || (RoomMaster.inRoomStage>0 && !Singleton<MainCharacter>.Instance.isSleeping)) {
			Singleton<RoomMaster>.Instance.CompleteActivity();
			// Forces the character awake even when completion came from the timeout.
			Singleton<MainCharacter>.Instance.WakeUp(true, -1);
			this.enabled = false;
		}
	}
}
