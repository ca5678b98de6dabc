/*
 * Represents one scene in the house menu. SetIdx gives the item its scene index and pulls that
 * scene's progress from MenuStatic to drive the animators and the day room. A touch that is
 * released close to where it started loads the scene and stores the index as the selected scene.
 * HouseCamera reads GetCameraSpot to frame the item.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class DWMenuItem : Touchable {
	public string	m_SceneName;
	public Animator	m_Character;
	public Animator	m_CharacterSecondary;
	public Transform	m_DayRoom;
	public float		m_ActivationTrh = 100;
	private int			m_InternalIdx;
	public bool 		m_IsUp;
	public bool 		m_IsComplete;
	
	private Transform 	m_CameraSpot;
	
	//	TOUCH variables
	private Vector2 	m_TouchPos;
	
	void Start() {
		gameObject.layer = LayerMask.NameToLayer("Touchable");
		// A DummyGizmo child is required; its position is what GetCameraSpot returns.
		m_CameraSpot = transform.GetComponentInChildren<DummyGizmo>().transform;
	}
	
	void Update() {
		// Once every scene is complete, the wave trigger is set again on every frame.
		if (Singleton<MenuStatic>.Instance.IsGameComplete() ) {
			DoWave();
		}
	}
	
	void DoWave() {
		if (m_Character != null) {
			m_Character.SetTrigger("Wave");
		}
		if (m_CharacterSecondary != null) {
			m_CharacterSecondary.SetTrigger("Wave");
		}
	}
	
	//
	//	MOUSE INTERACTION
	//
	public override void ToucheOff(InputMaster.ATouch aTouch) {
		if (!Singleton<MenuMaster>.Instance.isSelectMode) {
			return;
		}
		
		if (m_IsComplete) {
			DoWave();
			return;
		}
		Vector2 touchDelta = (m_TouchPos - aTouch.position);
		print("touchDelta "+touchDelta.magnitude);
		// A touch that moved more than m_ActivationTrh screen units is treated as a swipe rather
		// than a tap.
		if (touchDelta.magnitude > m_ActivationTrh) {
			return;
		}
		StartScene();
	}
	
	void StartScene() {
		// SceneManager.LoadScene takes effect at a later frame, so storing the index after the
		// call still happens before the new scene runs.
		SceneManager.LoadScene(m_SceneName);
		Singleton<MenuStatic>.Instance.m_SceneSelected	= m_InternalIdx;
		
	}
	
	public override void ToucheOn(InputMaster.ATouch aTouch, Vector3 touchPos) {
		m_TouchPos = aTouch.position;
	}
	
	public void SetIdx(int idx) {
		m_InternalIdx = idx;
		m_IsComplete = Singleton<MenuStatic>.Instance.IsSceneComplete(m_InternalIdx);
		// The item counts as up as soon as the scene has any recorded room progress above 0.
		m_IsUp	= (Singleton<MenuStatic>.Instance.GetSceneRoomComplete(m_InternalIdx) >0); // any room done?
		if (m_DayRoom != null) m_DayRoom.gameObject.SetActive(m_IsUp);
		if (m_Character != null) {
			m_Character.SetBool("IsUp", m_IsUp);
		}
		if (m_CharacterSecondary != null) {
			m_CharacterSecondary.SetBool("IsUp", m_IsUp);
		}
	}
	
	public Vector3 GetCameraSpot() {
		return m_CameraSpot.position;
	}
}
