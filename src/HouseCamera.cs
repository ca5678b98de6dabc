/*
 * Scrolls a camera through the menu items with vertical swipes. m_CurSpotT is a fractional item
 * index. While swiping, it follows the swipe; after release, it eases toward the nearest whole
 * index and plays the change sound when that index differs from the last one. Each LateUpdate in
 * menu mode blends the camera spots of the two neighbouring items and feeds the result, smoothed
 * again, into CameraAnimated's controlled position.
 */
using UnityEngine;

#pragma warning disable 618

public class HouseCamera : MonoBehaviour {
	public DWMenuItem[]		m_MenuItems;
	public float			m_SwipeScale	= 0.01f;
	public float			m_Smooth	= 0.1f;
	public float			m_MenuZoom	= 5;

	[FMODUnity.EventRef]
	public string			m_ChangeSnd = string.Empty;
	FMOD.Studio.EventInstance	m_ChangeEvent;
	
	private int				m_CurrentIdx;
	
	private Camera			m_TheCamera;
	private CameraAnimated	m_CameraControlled;
	private bool			m_MenuMode;
	
	public float		m_CurSpotT = 5;

	// Use this for initialization
	void Start () {
		
		// The swipe scale set in the inspector is overridden here.
		m_SwipeScale	= 0.015f;
		
		m_TheCamera = Camera.main;
		m_CameraControlled = m_TheCamera.GetComponent<CameraAnimated>();
		
		if (m_ChangeSnd != string.Empty) {
			m_ChangeEvent = FMODUnity.RuntimeManager.CreateInstance(m_ChangeSnd);
		}
		
		InitItemStates();
	}
	
	void OnDestroy() {
		if (m_ChangeEvent != null) {
			m_ChangeEvent.release();
		}
	}
	
	void InitItemStates() {
		for (int i=0; i<m_MenuItems.Length; i++) {
			m_MenuItems[i].SetIdx(i);
		}
	}
	

	// Update is called once per frame
	void LateUpdate () {
		if (!m_MenuMode) return;
		
		UpdateT();
		UpdatePos();
	}
	
	void UpdateT() {
		
		if (Singleton<FullScreenSwipe>.Instance.hasSwipe) {
			// Swiping up lowers the index. The clamp keeps it between the first and last item.
			m_CurSpotT = Mathf.Clamp(m_CurSpotT - Singleton<FullScreenSwipe>.Instance.swipe.y * m_SwipeScale, 0, m_MenuItems.Length-1);
		} else {
			
			float target = Mathf.Round(m_CurSpotT);
			
			// Each frame closes 10% of the gap with the default m_Smooth: starting at 2.6 with a
			// target of 3 gives 2.64, which rounds to index 3.
			m_CurSpotT = Mathf.Lerp(	m_CurSpotT, target, m_Smooth);
			
			int newIdx = Mathf.RoundToInt(m_CurSpotT);
			
			// The index only updates after a swipe ends, so the sound plays once per settle, not
			// for each item crossed while dragging.
			if (m_CurrentIdx != newIdx) { // changou!
				if (m_ChangeEvent != null) {
					m_ChangeEvent.start();
				}
				m_CurrentIdx = newIdx;
			}
			
			
		}
		
		
	}
	
	
	void UpdatePos() {
		int a = Mathf.FloorToInt(m_CurSpotT);
		int b = Mathf.CeilToInt(m_CurSpotT);
		// For m_CurSpotT = 2.3, a = 2, b = 3 and t = 0.3. At a whole number, a and b are the same
		// item.
		float t = m_CurSpotT - a;
		
		a = Mathf.Clamp(a, 0, m_MenuItems.Length-1);
		b = Mathf.Clamp(b, 0, m_MenuItems.Length-1);
		
		Vector3 controlSpot = Vector3.Lerp(m_MenuItems[a].GetCameraSpot(), m_MenuItems[b].GetCameraSpot(), t);
		controlSpot.z = m_TheCamera.transform.position.z;
		m_CameraControlled.m_ControlledPos = Vector3.Lerp(m_CameraControlled.m_ControlledPos, controlSpot, 0.1f);
		// Whatever z the blend produced, the controlled camera depth ends up fixed at -66.5.
		m_CameraControlled.m_ControlledPos.z = -66.5f;
	}
	
	public void ResetItems() {
		// use this to unlock them all
		InitItemStates();
	}
	
	public void StartMenuMode(bool startMenu) {
		StartMenuModeSkipMove(startMenu);
	}
	
	public void StartMenuModeSkipMove(bool startMenu) {
		m_CurSpotT			= Singleton<MenuStatic>.Instance.m_SceneSelected;
		m_CurrentIdx		= Singleton<MenuStatic>.Instance.m_SceneSelected;
		m_MenuMode 			= startMenu;
		m_CameraControlled.m_IsControlled = startMenu;
		
		// MenuStatic's selected scene must be a valid index into m_MenuItems; its reset value is
		// 5.
		Vector3 cameraSpot = m_MenuItems[ Singleton<MenuStatic>.Instance.m_SceneSelected ].GetCameraSpot();
		
		cameraSpot.z = m_TheCamera.transform.position.z;
		m_CameraControlled.m_ControlledPos = cameraSpot;
		Singleton<MenuMaster>.Instance.SetMenuSelectMode( startMenu );
	}
}
