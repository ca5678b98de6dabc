/*
 * Fades the light's shadow strength toward the target set by FadeShadows, starting from zero;
 * Update closes 10% of the remaining gap each frame.
 */
using UnityEngine;

public class DirectionaCtrl : Singleton<DirectionaCtrl>
{
	private float m_ShadowsTgt = 0;
	private float m_ShadowsRef = 0.3f;

	UnityEngine.Light m_TheLight;

	// Use this for initialization
	void Start () {

		m_TheLight = GetComponent<UnityEngine.Light>();
		m_ShadowsRef = m_TheLight.shadowStrength;
		m_TheLight.shadowStrength = 0;
	}
	
	// Update is called once per frame
	void Update () {

		m_TheLight.shadowStrength = Mathf.Lerp(m_TheLight.shadowStrength, m_ShadowsTgt, 0.1f);
	}

	public void FadeShadows(float shadowTgt)
	{
		m_ShadowsTgt = shadowTgt;
	}
}
