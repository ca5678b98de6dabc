/*
 * Turns the assigned HouseCamera's menu mode on or off, and resets the MenuMaster state index to
 * zero.
 */
using UnityEngine;

public class MenuControllerCam : MonoBehaviour {
	
	public HouseCamera		m_HouseCamera;
	
	// Use this for initialization
	void Start () {
	}
	 
	public void StartMenu() {
		m_HouseCamera.StartMenuMode(true);
	}
	
	public void StopMenu() {
		m_HouseCamera.StartMenuMode(false);
	}
	
	public void ResetMenu() {
		Singleton<MenuMaster>.Instance.m_StateIdx =0;
	}
	
	private void DoStartMenuCamera() {
		m_HouseCamera.StartMenuMode(true);
	}
}
