/*
 * Singleton overlay that hides itself at Start; StartFade shows it and resets the timer, then
 * alpha rises from 0 to 1 over m_TransitionTime before m_Scene2Load loads and the sprite stays
 * opaque.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeOutLoad : Singleton<FadeOutLoad>
{
	public string m_Scene2Load = "Menu";
	public float m_TransitionTime = 0.5f;
	
	SpriteRenderer m_TheSprite;
	float m_T;
	bool m_IsDone;
	
	public void StartFade()
	{
		transform.gameObject.SetActive( true );
		m_T = 0.0f;
	}
	
	void Start () 
	{
		m_TheSprite = GetComponent <SpriteRenderer>();
		gameObject.SetActive( false );
	}
	
	void Update()
	{
		if( m_IsDone )
		{
			Color color = m_TheSprite.color;
			color.a = 1.0f;
			m_TheSprite.color = color;
			return;
		}

		UpdateFade();
	}
	
	void UpdateFade()
	{
		m_T += Time.deltaTime;
		if( m_T >= m_TransitionTime )
		{
			SceneManager.LoadScene( m_Scene2Load );
			// The flag stops UpdateFade from requesting the load again on later frames.
			m_IsDone = true;
			return;
		}
		
		Color color = m_TheSprite.color;
		color.a = Mathf.Lerp( 0.0f, 1.0f, m_T / m_TransitionTime );
		m_TheSprite.color = color;
	}
}
