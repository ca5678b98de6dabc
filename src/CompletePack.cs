using UnityEngine;

public class CompletePack : MonoBehaviour {
	public float		m_AutoTimeOut	= 60;
	public int			m_MustPackCount	= 3;

	public float		m_CloseTimeout	= 10;
	
	// Use this for initialization
	void Start () {
		m_CloseTimeout	= m_AutoTimeOut;
	}
	
	// Update is called once per frame
	void Update () {
		// Completes after the timeout or once enough was packed; disabled so it fires once.
		if ( ( m_CloseTimeout -= Time.deltaTime) <= 0 || 
			 Singleton<MainCharacterStats>.Instance.m_PackCount >= m_MustPackCount) {
			Singleton<RoomMaster>.Instance.CompleteActivity();
			this.enabled = false;
		}
	}
}
