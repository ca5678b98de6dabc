/*
 * Plays the main character's FMOD sounds. Update watches the animator bools OpenMouth and
 * HasBadFood, playing an open/close or in/out sound on each change, but only while
 * RoomMaster.roomIdx is 2. It also starts or fades out a looping sleep event to match
 * MainCharacter.isSleeping. MainCharacter calls SetUp with its animator from its Start, and calls
 * Touch, WakeUpStep, WakeUpVO and PokaPoka during play.
 */
using UnityEngine;

public class MainCharSound : MonoBehaviour {

	public string m_WakeUpVOLocalized = string.Empty;
    [FMODUnity.EventRef]
    public string m_PokaPokaSound = string.Empty;

    Animator m_Animator;

    [FMODUnity.EventRef]
    public string m_SleepLoop;
    FMOD.Studio.EventInstance m_SleepLoopEvent;

    [FMODUnity.EventRef]
    public string[] m_WakeUp;

    [FMODUnity.EventRef]
    public string m_TouchSleep;

    [FMODUnity.EventRef]
    public string m_TouchAwake;

    [FMODUnity.EventRef]
    public string m_OpenMouth;

    [FMODUnity.EventRef]
    public string m_CloseMouth;
    bool m_MouthOpened;

    [FMODUnity.EventRef]
    public string m_BadFoodIn;

    [FMODUnity.EventRef]
    public string m_BadFoodOut;
    bool m_MouthBadFood;

	void Start () {
	    if ( m_SleepLoop != string.Empty ) {
            m_SleepLoopEvent = FMODUnity.RuntimeManager.CreateInstance( m_SleepLoop );
        }
	}

    /// <summary>
    /// Seeds the last-seen mouth states from the animator, so the first Update does not play a
    /// sound for a state the animator already had.
    /// </summary>
    public void SetUp( Animator ani ) {
        m_Animator = ani;
        m_MouthOpened = m_Animator.GetBool("OpenMouth");
        m_MouthBadFood = m_Animator.GetBool("HasBadFood");
    }

    float m_TouchTimeOut;
    void Update () {

        m_TouchTimeOut -= Time.deltaTime;
        UpdateMouth();
        UpdateBadFood();
		UpdateSleep();
	}

    void UpdateSleep() {

        if ( m_SleepLoopEvent == null ) return;

        FMOD.Studio.PLAYBACK_STATE soundState;
        m_SleepLoopEvent.getPlaybackState( out soundState );

        // Only PLAYING and STOPPED are acted on, so a loop that is still fading out is not
        // restarted until it has fully stopped.
        if ( soundState == FMOD.Studio.PLAYBACK_STATE.PLAYING && !MainCharacter.Instance.isSleeping ) 
            m_SleepLoopEvent.stop( FMOD.Studio.STOP_MODE.ALLOWFADEOUT );
        else 
        if ( soundState == FMOD.Studio.PLAYBACK_STATE.STOPPED &&  MainCharacter.Instance.isSleeping )
            m_SleepLoopEvent.start();
    }

    void UpdateMouth() {
        
        if ( RoomMaster.roomIdx != 2 ) return;

        bool mNext = m_Animator.GetBool("OpenMouth");
        if ( m_MouthOpened == mNext ) return;

        m_MouthOpened = mNext;

        if ( m_MouthOpened ) {
            DoPlaySound( m_OpenMouth );
        } else {
            DoPlaySound( m_CloseMouth );
        }
    }

    void UpdateBadFood() {
        
        if ( RoomMaster.roomIdx != 2 ) return;

        bool mNext = m_Animator.GetBool("HasBadFood");
        if ( m_MouthBadFood == mNext ) return;

        m_MouthBadFood = mNext;

        if ( m_MouthBadFood ) {
            DoPlaySound( m_BadFoodIn );
        } else {
            DoPlaySound( m_BadFoodOut );
        }
    }

	/// <summary>
	/// Clamps the step into the array, so any step past the end replays the last entry.
	/// MainCharacter passes its sleep count here.
	/// </summary>
	public void WakeUpStep( int step ) {
        if ( m_WakeUp.Length < 1 ) return;
        step = Mathf.Clamp( step, 0, m_WakeUp.Length - 1 );
        DoPlaySound( m_WakeUp[ step ] );
    }

    public void Touch() {
        // Touch sounds are limited to one per half second; Update counts m_TouchTimeOut down.
        if ( m_TouchTimeOut > 0f ) return;
        DoPlaySound( MainCharacter.Instance.isSleeping ? m_TouchSleep : m_TouchAwake );
        m_TouchTimeOut = 0.5f;
    }

    public void WakeUpVO() {
		if ( m_WakeUpVOLocalized == string.Empty ) return;
    	// The event path comes from LangMaster for the stored key, rather than the key being used
    	// as the path directly.
    	string fullAssetPath =	LangMaster.Instance.GetFullSoundAssetStr ( m_WakeUpVOLocalized );
		FMOD.Studio.EventInstance vo = FMODUnity.RuntimeManager.CreateInstance( fullAssetPath );
		if ( vo != null ) {
			vo.start();
			vo.release();
		}
	}

    public void PokaPoka() {
		DoPlaySound ( m_PokaPokaSound );
	}

    /// <summary>
    /// Creates a fresh instance per call, so overlapping plays do not cut each other off; each is
    /// released once started, so it frees itself when it has played.
    /// </summary>
    void DoPlaySound( string soundRes ) {
        if ( soundRes == string.Empty ) return;
        FMOD.Studio.EventInstance fm = FMODUnity.RuntimeManager.CreateInstance( soundRes );
        if ( fm != null ) {
            fm.start();
            fm.release();
        }
    }
}
