/*
 * Holds menu progress on an object kept across scene loads: the sun flag, the selected scene, and
 * for each of twelve scenes a light flag and the last room number reached. Rooms write progress
 * through the selected scene index. Menu items and MenuMaster read it to decide completion and
 * which menu state to show.
 */
using UnityEngine;

public class MenuStatic : Singleton<MenuStatic>  {
	public bool 		m_IsSunUp;
	public bool 		m_IsSceneOver;
	
	public int	m_ResetCount;
	public int	m_SunUpCount;
	
	/// <summary>
	/// 5 is the selected scene both on a fresh start and after every Reset.
	/// </summary>
	public int 	m_SceneSelected = 5;
	
	public bool[]	m_ScenesLight = new bool[12];
	public int[]	m_ScenesProgress = new int[12];
	

	public static bool sceneOver {
		get {
			return Singleton<MenuStatic>.Instance.m_IsSceneOver;
		}
	}

	public void GameOver()
	{
			m_IsSceneOver = true;
	}

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
		// Reset increments m_ResetCount, so it is zeroed right after and only counts later resets.
		Reset();
		m_ResetCount =0;
	}
	
	public void Reset() {
		m_ResetCount++;
		m_SceneSelected = 5;
		m_IsSunUp		= false;
		for (int i=0; i<m_ScenesLight.Length; i++){
			m_ScenesLight[i] =false;
		}
		for (int i=0; i<m_ScenesProgress.Length; i++) {
			m_ScenesProgress[i] = 0; // room finished 0
		}
	}
	
	public bool IsSunUp() {
		return m_IsSunUp;
	}
	
	public void SetSunUp() {
		m_IsSunUp = true;
		m_SunUpCount++;
	}
	
	// passed all rooms
	public bool IsSceneComplete(int sceneIdx) {
		// A scene counts as complete once room 4 has been recorded (progress above 3).
		return (m_ScenesProgress[sceneIdx] > 3);
	}
	
	void SetSceneRoomComplete(int sceneIdx, int roomIdx) {
		m_ScenesProgress[sceneIdx] = roomIdx;
	}
	
	// correct idx is 1, ..., 4
	public void SetCurrentSceneRoomComplete(int roomIdx) {
		// Writes to the currently selected scene. That index must stay below 12.
		m_ScenesProgress[m_SceneSelected] = roomIdx;
	}
	
	public int GetCurrentSceneRoomComplete() {
		return GetSceneRoomComplete(m_SceneSelected);
	}
	
	// 0 - not done 1,2,3,4 correspondes to room idx
	public int GetSceneRoomComplete(int sceneIdx) {
		return m_ScenesProgress[sceneIdx];
	}
	
	public void SetCurSceneLightOn() {
		m_ScenesLight[m_SceneSelected] = true;
	}
	
	public bool GetSceneLight(int sceneIdx) {
		return m_ScenesLight[sceneIdx];
	}
	
	public bool IsGameComplete() {
		// Only scenes 0 to 5 are checked for whole-game completion.
		for(int i=0; i<6; i++) {
			if (!IsSceneComplete(i)) return false;
		}
		return true;
	}
}
