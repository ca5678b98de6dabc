/*
 * Each time the component is enabled, it advances RoomMaster's stage one second later.
 */
using UnityEngine;

public class AdvanceRoomStg : MonoBehaviour {

	void DelayedAdvance() {
		Singleton<RoomMaster>.Instance.Advance();
	}
	
	void OnEnable() {
		Invoke("DelayedAdvance", 1);
		print("ROOM UP >>>>>>> ");
	}
}
