/*
 * On touch release, tells RoomMaster to move to the next room and triggers the main character's
 * reaction. Touch press does nothing.
 */
using UnityEngine;

public class NextRoomTrigger : Touchable {
	public int		m_MyIdx;
	public GameObject	m_GamePrefab;
	
	
	//
	//	MOUSE INTERACTION
	//
	public override void ToucheOff(InputMaster.ATouch aTouch) {
		Debug.Log("  touchOff: "+m_MyIdx+" >> END");
		
		Singleton<RoomMaster>.Instance.NextRoom();
		Singleton<MainCharacter>.Instance.React();
	}

	public override void ToucheOn(InputMaster.ATouch aTouch, Vector3 touchPos) {
	}
}
