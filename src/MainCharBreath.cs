/*
 * While the main character sleeps, runs a breathing cycle. It moves the blanket by a sine offset
 * and fires a Breath trigger on the main animator every m_BreathT seconds. The secondary animator
 * gets its trigger every 1.1 times that period, so the two drift apart.
 */
using UnityEngine;

public class MainCharBreath : MonoBehaviour {

	public DragSprigFixed m_Blanket;
	public float m_BreathT = 5;
	public float m_BreathMoveD = 0.1f;
	public float m_BreathMoveMulty = 2f;
	[FMODUnity.EventRef]
	public string m_BreathSnd = string.Empty;

	FMOD.Studio.EventInstance m_SndEvent;
	FMOD.Studio.EventInstance m_SndEventSecondary;

	float m_T, m_T2;
	bool m_EventFlipFlag = true;

	// Use this for initialization
	void Start () {
		
		if ( !string.IsNullOrEmpty( m_BreathSnd )) {
			m_SndEvent = FMODUnity.RuntimeManager.CreateInstance( m_BreathSnd );
			m_SndEventSecondary = FMODUnity.RuntimeManager.CreateInstance( m_BreathSnd );
		} 
	}
	
	// Update is called once per frame
	void Update () {
		if ( !MainCharacter.Instance.isSleeping ) return;

		if ( m_Blanket != null ) {
			// The sine phase runs one full cycle in m_BreathT / m_BreathMoveMulty seconds and then
			// holds at zero for the rest of the period. With the defaults 5 and 2, the blanket
			// moves for 2.5 s and rests for 2.5 s.
			float t	= 2f * Mathf.PI * Mathf.Min( 1, m_T * m_BreathMoveMulty / m_BreathT );
			float bd= m_BreathMoveD * Mathf.Sin( t );
			m_Blanket.extraOffset =	- m_Blanket.transform.up * bd;
		}

		if( (m_T+=Time.deltaTime) >= m_BreathT ) {
			m_T=0f;
			MainCharacter.Instance.m_Animator.SetTrigger("Breath");
			DoBreathSnd();
		}

		if( (m_T2+=Time.deltaTime) >= m_BreathT * 1.1f ) {
			m_T2=0f;
			if ( MainCharacter.Instance.m_Secondary != null )
				MainCharacter.Instance.m_Secondary.SetTrigger("Breath");
		}
	}

	void DoBreathSnd() {
		if ( m_SndEvent == null ) return;
		// Alternates between two instances of the same event, so a new breath can start while the
		// previous one is still playing.
		if ( m_EventFlipFlag )
			m_SndEvent.start();
		else 
			m_SndEventSecondary.start();
		m_EventFlipFlag = ! m_EventFlipFlag;
	}
}
