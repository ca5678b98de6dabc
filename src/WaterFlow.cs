/*
 * Switches the water particles' emission with this object's enabled state. It also keeps the
 * particles at world rotation (90, 0, 0) every frame, however the parent is tilted.
 */
using UnityEngine;

public class WaterFlow : MonoBehaviour {
	public  ParticleSystem  m_Particles;
	public  float           m_InShift = 9f;

	private Vector3         m_ParticleZero;
	
	// Use this for initialization
	void Start () {
		m_ParticleZero = m_Particles.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		m_Particles.transform.eulerAngles = new Vector3(90f, 0f, 0f);
	}

	void OnEnable()
	{
		var emission = m_Particles.emission;
		emission.enabled = true;
	}

	void OnDisable()
	{
		var emission = m_Particles.emission;
		emission.enabled = false;
	}

}
