using UnityEngine;

public class CameraAnimated : MonoBehaviour {
	public bool m_IsControlled = false;
	public Vector3 m_ControlledPos;

	// Use this for initialization
	void Start () {
	    GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
	}
	
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// Runs in LateUpdate so the pinned position overrides any movement made during Update.
	/// </summary>
	void LateUpdate() {
		if ( !m_IsControlled ) return;
		transform.position = m_ControlledPos;
	}
}
