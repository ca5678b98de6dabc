/*
 * Completes the room activity when the stats show brushed, washed and sponged, or after
 * m_AutoTimeOut seconds. It then disables itself so completion fires only once.
 */
using UnityEngine;

public class CompleteWash : MonoBehaviour {
	public float		m_AutoTimeOut	= 60;

	public float		m_CloseTimeout	= 10;
	
	// Use this for initialization
	void Start () {
		// This overwrites the inspector value of m_CloseTimeout, so only m_AutoTimeOut sets the
		// limit.
		m_CloseTimeout	= m_AutoTimeOut;
	}
	
	// Update is called once per frame
	void Update () {
		if ( ( m_CloseTimeout -= Time.deltaTime) <= 0 || 
			 ( Singleton<MainCharacterStats>.Instance.m_ToothBrushed && Singleton<MainCharacterStats>.Instance.m_ToothWashed && Singleton<MainCharacterStats>.Instance.m_Spanged ) ) {
			Singleton<RoomMaster>.Instance.CompleteActivity();
			this.enabled = false;
		}
	}
}
