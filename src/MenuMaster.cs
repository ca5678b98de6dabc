using UnityEngine;

/// <summary>
/// m_StateIdx drives both animators: 0 start, 1 play, 2 select, 3 all complete.
/// </summary>
public class MenuMaster : Singleton<MenuMaster> {
	public Animator 		m_CameraAnim;
	public Animator 		m_EnvAnim;
	
	[FMODUnity.EventRef]
	public string			m_PlaySound;
		FMOD.Studio.EventInstance	m_PlaySoundEvent;
	
	public string			m_StorySoundStr;
		FMOD.Studio.EventInstance	m_StorySoundEvent;
	
	public int		m_StateIdx;
	private GameObject	m_moreAppsButton;
	
	// this variable correspond to the second stage, sun rise, where you can press play
	private bool	m_MenuSelectMode = false;
	
	public bool isSelectMode {
		get {
			return m_MenuSelectMode;
		}
	}
	
	public void SetMenuSelectMode(bool selectMode) {
		m_MenuSelectMode = selectMode;
	}
	
	// Use this for initialization
	void Awake () {
		
		// Returning with the sun already up skips straight to the select stage.
		m_StateIdx = Singleton<MenuStatic>.Instance.IsSunUp()? 2:0;
		
		if (Singleton<MenuStatic>.Instance.IsGameComplete() ) {
			m_StateIdx = 3;
		}
		
		if (m_PlaySound != string.Empty) {
			m_PlaySoundEvent = FMODUnity.RuntimeManager.CreateInstance(m_PlaySound);
		}
	}
	
	public void StopStorySound() {
		if (m_StorySoundEvent != null) {
			m_StorySoundEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		}	
	}
	
	// Update is called once per frame
	void Update () {
		// Pushed every frame so any change to m_StateIdx takes effect immediately.
		m_CameraAnim.SetInteger("StateNumber", m_StateIdx);
		m_EnvAnim.SetInteger("StateNumber", m_StateIdx);
	}
	
	private void UpdateLogo() {
	}
	
	void ResetAllPlayStates() {
		Singleton<MenuStatic>.Instance.Reset();
		var menu = GetComponent<HouseCamera>();
		if (menu != null) {
			menu.ResetItems();
		}
	}
	
	//
	//	PUBLIC
	//
	public void GotoPlay() {
		m_StateIdx = 1;
	}
	
	public void GotoSelect() {
		m_StateIdx = 2;
		
		// solve inconsistencies
		
		ResetAllPlayStates();
		
		string soundPath = Singleton<LangMaster>.Instance.GetFullSoundAssetStr(m_StorySoundStr);

		// A new instance is created on each call; the earlier one is stopped and released first.
		StopStorySound();
		if (m_StorySoundEvent != null) {
			m_StorySoundEvent.release();
		}
		m_StorySoundEvent = FMODUnity.RuntimeManager.CreateInstance(soundPath);
		
		if (m_StorySoundEvent != null) {
			m_StorySoundEvent.start();
		}
		
		if (m_PlaySoundEvent != null) {
			m_PlaySoundEvent.start();
			
		}
	}

	public void OnShowLanguageSelection()
	{
	}

	public void OnHideLanguageSelection()
	{
	}


}
