/*
 * Reacts to a JoyBrush touching the head trigger: entering starts joy and calls CleanFace(false),
 * leaving sets m_Spanged and ends joy, and staying keeps the sponge particles running.
 */
using UnityEngine;

public class DragRecieverHead : MonoBehaviour
{
	public ParticleSystem m_SpongeParticles;
	float m_SpongeT = 0;

	// Use this for initialization
	void Start () {
	
		BoxCollider boxCollider = GetComponent<BoxCollider>();
		// A depth of 100 lets the brush overlap whatever its z position.
		boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y, 100);
	}
	
	// Update is called once per frame
	void Update () {

		UpdateSpongeFX();
	}

	void OnTriggerEnter(Collider collider)
	{
		JoyBrush jb = (JoyBrush)(collider.gameObject.GetComponent(typeof(JoyBrush)));
		if(jb != null)
		{
			Singleton<MainCharacter>.Instance.Joy(true);
			Singleton<MainCharacter>.Instance.CleanFace(false);
		}
	}
	void OnTriggerExit(Collider collider)
	{
		JoyBrush jb = (JoyBrush)(collider.gameObject.GetComponent(typeof(JoyBrush)));
		if(jb != null)
		{
			Singleton<MainCharacterStats>.Instance.m_Spanged = true;
			Singleton<MainCharacter>.Instance.Joy(false);
		}
	}

	void UpdateSpongeFX()
	{
		m_SpongeT -= Time.deltaTime;
		m_SpongeParticles.gameObject.SetActive(m_SpongeT > 0);

	}

	void OnTriggerStay(Collider other) 
	{
		JoyBrush jb = (JoyBrush)(other.gameObject.GetComponent(typeof(JoyBrush)));
		if(jb != null)
		{
			// Refreshed on each contact frame; UpdateSpongeFX counts it down, so the particles
			// stay on 2 seconds after the brush leaves.
			m_SpongeT = 2;
		}
	}
}
