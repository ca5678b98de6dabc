using UnityEngine;

/// <summary>
/// Toothpaste foam on a character: starts once brushing is complete, stops when the face is cleaned.
/// </summary>
public class ToothPasteComplete : MonoBehaviour {

	ParticleSystem m_Particles;
	bool m_IsStarted;

	void Start () {
		m_Particles = GetComponent<ParticleSystem>();
	}

	void Update () {
		if ( m_IsStarted || !Singleton<MainCharacterStats>.Instance.m_ToothBrushComplete ) return;

		m_IsStarted = true;
		m_Particles.Play();
	}

	public void StopFx() {
		if ( m_Particles != null )
			m_Particles.Stop();
	}
}
