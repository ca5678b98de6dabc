/*
 * Manages one room's visibility, ambience and leave signal. Awake parks the room far to the left
 * and disables it. Enter reactivates it, moves it to the origin after a short fixed-step delay,
 * and one second later clears the character, fades shadows in and broadcasts RoomReady. Start, on
 * first activation, records the room number as scene progress and starts the ambient loop. Leave
 * stops the ambience, fires RoomMaster's leave delegate and disables the room five seconds later.
 */
using UnityEngine;

public class Room : MonoBehaviour {
	
	[FMODUnity.EventRef]
	public string					m_AmbientSnd;
	public int						m_AnimationNumber;
	
	[FMODUnity.EventRef]
	public string					m_AmbientSndSecondStage	= string.Empty;
	
	private int						m_MoveInDelay	= 3;
	
	void Awake() {
		Debug.Log("room AWAKE "+transform.name);
		// The room sits at x = -200 until FixedUpdate moves it to the origin.
		transform.position = Vector3.left * 200;
		transform.gameObject.SetActive(false);
	}

	void Start () {
		Debug.Log("room START "+transform.name);
		// Start runs only on the first activation, so progress is recorded when the room is first
		// entered.
		Singleton<MenuStatic>.Instance.SetCurrentSceneRoomComplete( m_AnimationNumber );
		Singleton<MainCharacter>.Instance.SetRoom(m_AnimationNumber);
		Singleton<RoomMaster>.Instance.SetAmbientLoop(m_AmbientSnd);
	}
	
	void OnEnable() {
		Debug.Log("room ENABLE "+transform.name);
	}

	// Update is called once per frame
	void Update () {
	}
	
	void FixedUpdate() {
		if ( m_MoveInDelay >= 0 ) {
			// With a delay of 1, the first fixed step takes it to 0 and the second to -1, which
			// snaps the room to the origin.
			if ( --m_MoveInDelay < 0) {
				transform.position = Vector3.zero;
			}
		}
	}
	
	private void EnterFinalize() {
		Singleton<MainCharacter>.Instance.ClearForNewRoom();	
		Singleton<DirectionaCtrl>.Instance.FadeShadows(0.5f);
		BroadcastMessage("RoomReady", null, SendMessageOptions.DontRequireReceiver);
	}
	
	private void DefferedDisable() {
		transform.gameObject.SetActive(false);
		MonoBehaviour.print("   do DISABLE >>>>>>> ");
	}
	
	public void Advance() {
		if (m_AmbientSndSecondStage == string.Empty ) return;
		
		Singleton<RoomMaster>.Instance.SetAmbientLoop(m_AmbientSndSecondStage);
	}
	

	public void Enter(float delay = 1) {
		transform.gameObject.SetActive(true);

		m_MoveInDelay	= 1;
		
		Invoke("EnterFinalize", 1);
	}
	
	public void Leave() {
		Singleton<RoomMaster>.Instance.StopAmbientLoop();
		
		Singleton<DirectionaCtrl>.Instance.FadeShadows(0);
		
		MonoBehaviour.print("   LEAVING the ROOM: "+this.transform.name);
		// The delegate is null when nothing is subscribed, so it is only invoked when set.
		if (RoomMaster.s_DeligatesLeave != null) {
			RoomMaster.s_DeligatesLeave();
		}
		
		// Objects answering the leave delegate keep animating for five seconds before the room is
		// switched off.
		Invoke("DefferedDisable", 5);
	}
}
