/*
 * In room 0, sets the main camera's orthographic size to m_OverrideSize. In other rooms, eases it
 * 2.5% per frame back to the size read at Awake. It does nothing on wide screens or when the
 * override is smaller.
 */
using UnityEngine;

public class CameraSpecsController : MonoBehaviour {
	public float m_OverrideSize = 10f;
	private float m_RefSize = 8.27f;

	// Use this for initialization
	void Awake () {
		m_RefSize = Camera.main.orthographicSize;
		Singleton<ZenrevoConfig>.Instance.Run();
	}
	
	// Update is called once per frame
	void Update () {
		if(ZenrevoConfig.isWideScreen || m_OverrideSize < m_RefSize)
			return;

		if(RoomMaster.roomIdx == 0)
		{
			Camera.main.orthographicSize = m_OverrideSize;
		}
		else
		{
			Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, m_RefSize, 0.025f);
		}
	}
}
