/*
 * While enabled, keeps the main character's mouth open and every m_WashTimeOut seconds asks it to
 * clean its face. Each tick also marks the washer step done once tooth brushing is complete.
 */
using UnityEngine;

public class Washer : MonoBehaviour {
	public  float		m_WashTimeOut = 0.05f;

	private float		m_NextWashTime;
	private bool		m_IsOn;

	// Use this for initialization
	void Start () {
		m_NextWashTime = m_WashTimeOut;
	}

	void OnEnable()
	{
		m_IsOn = true;
		Singleton<MainCharacter>.Instance.OpenMouth(true);
		// The timer restarts on each enable, so the first clean comes one full timeout after
		// enabling.
		m_NextWashTime = m_WashTimeOut;
	}

	void OnDisable()
	{
		Singleton<MainCharacter>.Instance.OpenMouth(false);
	}

	void Update () {
		m_NextWashTime -= Time.deltaTime;
		if(m_NextWashTime <= 0)
		{
			if(Singleton<MainCharacterStats>.Instance.m_ToothBrushComplete)
				Singleton<MainCharacterStats>.Instance.m_WasherDone = true;

			m_NextWashTime = m_WashTimeOut;
			DoAllClean();
		}
	}

	void DoOneClean()
	{
		Washable washable = (Washable)FindObjectOfType(typeof(Washable));
		if(washable != null)
		{
			washable.StartFade();
		}
	}
	
	/// <summary>
	/// Static so other code can run the face clean without a Washer instance; the flag is passed
	/// through unchanged.
	/// </summary>
	static public void DoAllClean(bool exitRoomClean = false)
	{
		Singleton<MainCharacter>.Instance.CleanFace(exitRoomClean);
	}
}
