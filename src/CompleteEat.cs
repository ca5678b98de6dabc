using UnityEngine;

public class CompleteEat : MonoBehaviour {
	public float		m_AutoTimeOut	= 60;
	public int			m_MustEatCount	= 3;

	public float		m_CloseTimeout	= 10;
	
	// Use this for initialization
	void Start () {
		// The inspector m_CloseTimeout is replaced by m_AutoTimeOut.
		m_CloseTimeout	= m_AutoTimeOut;
	}
	
	// Update is called once per frame
	void Update () {
		// Completes after the timeout or once enough was eaten, whichever comes first; disabled so
		// it fires once.
		if ( ( m_CloseTimeout -= Time.deltaTime) <= 0 || 
			 Singleton<MainCharacterStats>.Instance.m_EatCount >= m_MustEatCount) {
			Singleton<RoomMaster>.Instance.CompleteActivity();
			this.enabled = false;
		}
	}
}
