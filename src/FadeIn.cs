/*
 * Shows the sprite fully opaque, waits m_DumbUpdates frames, then lowers its alpha linearly from 1
 * to 0 over m_TransitionTime seconds and destroys the GameObject.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {

	public float m_TransitionTime = 0.5f;
	public int m_DumbUpdates = 3;
	
	SpriteRenderer m_TheSprite;
	float m_T;
	
	void Start () 
	{
		m_TheSprite = GetComponent <SpriteRenderer>();
		Color color = m_TheSprite.color;
		color.a = 1.0f;
		m_TheSprite.color = color;
	}
	void Update()
	{
		if( m_DumbUpdates > 0 )
		{
			m_DumbUpdates--;
			return;
		}

		UpdateFade();
	}
	
	void UpdateFade()
	{
		m_T += Time.deltaTime;
		if( m_T >= m_TransitionTime )
		{
			Destroy( gameObject );
			return;
		}
		
		Color color = m_TheSprite.color;
		// At m_T 0.25 of 0.5 seconds, alpha is 0.5.
		color.a = Mathf.Lerp( 1.0f, 0.0f, m_T / m_TransitionTime );
		m_TheSprite.color = color;
	}
}
