/*
 * Finds a ParticleSystem on this object or else in its children, stops it at start, and exposes
 * Play and Stop.
 */
using UnityEngine;

public class ParticlePlayer : MonoBehaviour {

	public ParticleSystem m_Particles;

	// Use this for initialization
	void Start () {
		m_Particles = GetComponent<ParticleSystem>();
		if (!m_Particles) {
			m_Particles = GetComponentInChildren<ParticleSystem>();
		}
		Stop();
	}
	
	public void Play() {
		m_Particles.Play();
	}
	
	public void Stop() {
		m_Particles.Stop();
	}
}
