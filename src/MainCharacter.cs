/*
 * Holds the main character's state, reached by the other components through Instance. A sleep
 * counter decides whether the character is sleeping: SetRoom resets it and wake-up calls raise it,
 * subject to a cooldown. Update counts down frame-based mouth and bad-food timers, chew time and
 * look-at retargeting, then pushes bools and integers to the main and optional secondary
 * animators. Sound and color are handed to the MainCharSound and MainCharColor found on the same
 * object in Start.
 */
using UnityEngine;

public class MainCharacter : Singleton<MainCharacter> {

	public Animator m_Animator;
	public Animator m_Secondary;
	public Transform m_Head;
	public Transform m_Mouth;
	public ToothPasteComplete m_ToothComplete;
	public ToothPasteComplete m_ToothCompleteSecondary;

	[FMODUnity.EventRef]
	public string m_EatSnd = string.Empty;

	[FMODUnity.EventRef]
	public string m_JoySnd = string.Empty;

	/// <summary>
	/// Created once in Start and restarted for every eat or joy, unlike the one-shot instances
	/// MainCharSound creates per play.
	/// </summary>
	FMOD.Studio.EventInstance m_EatEvent, m_JoyEvent;

	float m_WakeUpTimeOut = 0f;
	public float m_WakeUpCoolDown = 3f;

	float m_IdleTimeOut = 3f;
	MainCharSound	m_SoundComponent;
	MainCharColor	m_Color;

    public int m_ReactCount = 3;
	int m_IdleSwitch = 0;

	int m_BrushSpotCounter = 0;
	int m_RoomNumber = 0;
    /// <summary>
    /// The character sleeps while this is below 3. SetRoom sets 0 for room 0 and 10 for any other
    /// room, and each accepted WakeUp adds 1, so three accepted wake-ups take 0 to 3 and wake the
    /// character.
    /// </summary>
    int m_SleepCount = 10;

	Vector2	m_LookAtTgt;
	Vector2	m_LookAtTgtSmooth;

	float	m_LookAtTimeOut = 3.0f;

	bool m_IsJoy = false;
	Vector3 m_JoySpot = Vector3.zero;

	public MainCharSound soundComponent {
		get { return m_SoundComponent; }
	}

	/// <summary>
	/// Camera-space depth at which MouthPosScreen places its point, which is where the chew
	/// particles are put.
	/// </summary>
	public float dragPlaneZ {
		get { return 7f; }
	}

	public float decalPlaneZ {
		get { return 22.5f; }
	}
		
	public int brushSpotCount {
		get { return m_BrushSpotCounter; }
	}

	public bool isSleeping {
        get { return m_SleepCount < 3; }
	}

	public bool isInBed {
		get { return m_RoomNumber == 0; }
	}

	public int curRoomIdx {
		get { return m_RoomNumber; }
	}

	public Vector2 lookAt {
		get { return m_LookAtTgtSmooth; }
	}

	public bool isJoy {
		get { return m_IsJoy; }
	}

	public Vector3 joySpot {
		get { return m_JoySpot; }
		set { m_JoySpot = value; }
	}


	float m_ChewTime = 0f;

	public bool isEating {	
		get { return m_ChewTime > 0f; }
	}

	public bool canEat {
		get { return m_Animator.GetCurrentAnimatorStateInfo(0).IsName("openEat");	}
	}

	ParticleSystem m_ChewParticles	= null;

	// Use this for initialization
	void Start () {
		m_BrushSpotCounter = 0;

		m_Color = GetComponent<MainCharColor>();
		m_SoundComponent = GetComponent<MainCharSound>();
	    m_SoundComponent.SetUp( m_Animator );

        m_EatEvent = FMODUnity.RuntimeManager.CreateInstance( m_EatSnd );
        m_JoyEvent = FMODUnity.RuntimeManager.CreateInstance( m_JoySnd );

		m_ToothComplete =	GetComponentInChildren<ToothPasteComplete>();
	}

	public int m_ChewFrameCount = 5;

	int m_OpenMouthFrameTimeout = -1;
	int m_BadFoodFrameTimeout = -1;

	// Update is called once per frame
	void Update () {
		m_WakeUpTimeOut	-= Time.deltaTime;

		// Counts down once per frame. OpenMouth stays true until the last frame, and if nothing is
		// being eaten by then the character turns sad. A value of 0 or -1 leaves the animator bool
		// untouched.
		if ( m_OpenMouthFrameTimeout > 0 ) {
			m_OpenMouthFrameTimeout--;
			m_Animator.SetBool("OpenMouth", m_OpenMouthFrameTimeout > 0 );
			if ( m_OpenMouthFrameTimeout <= 0 && !isEating ) 
				Sad();
		}

		if ( m_BadFoodFrameTimeout > 0 ) {
			m_BadFoodFrameTimeout --;
			m_Animator.SetBool("HasBadFood", m_BadFoodFrameTimeout > 0 );
		}

		UpdateEat();
		UpdateSleep();
		UpdateLookAt();

		m_Animator.SetInteger("BrushSpotCounter", m_BrushSpotCounter );
		m_Animator.SetInteger("RoomNumber", m_RoomNumber );
		if ( m_Secondary ) {
			m_Secondary.SetInteger( "BrushSpotCounter", m_BrushSpotCounter );
			m_Secondary.SetInteger("RoomNumber", m_RoomNumber );
		}
	}

	void UpdateEat() {

		m_ChewTime -= Time.deltaTime;
		
		if ( m_Animator != null ) {
			m_Animator.SetBool("Chew", isEating );
		}
		
		if ( m_ChewParticles != null ) {
			m_ChewParticles.transform.position = MouthPosScreen();
			m_ChewParticles.transform.localEulerAngles = new Vector3( 0, 180, 0 );
			ParticleSystem.EmissionModule em = m_ChewParticles.emission;
			em.enabled = isEating;
		}
	}

	void UpdateSleep() {
		if ( m_Animator != null ) {
			m_Animator.SetBool("Sleep", isSleeping );
		} 
		if ( m_Secondary != null ) {
			m_Secondary.SetBool("Sleep", isSleeping );
		}
	}

	void	UpdateIdles() {
		m_IdleTimeOut -= Time.deltaTime;
		if ( m_IdleTimeOut <= 0f ) {
			m_IdleTimeOut = 5.0f;
			m_Animator.SetTrigger( "Idle0" + (1 + (m_IdleSwitch += 1) % 2 ) );
		}
	}

	void UpdateLookAt() {
		m_LookAtTimeOut -= Time.deltaTime;
		// With no LookAt call, a new random target within radius 7 is picked every second. LookAt
		// holds its own target for half a second before random picking resumes.
		if ( m_LookAtTimeOut < 0f ) {
			m_LookAtTimeOut = 1f;
			m_LookAtTgt = Random.insideUnitCircle * 7f;
		}

		// Eases 10 percent per frame toward the target; EyeComponent reads this smoothed value
		// through lookAt.
		m_LookAtTgtSmooth = Vector2.Lerp( m_LookAtTgtSmooth, m_LookAtTgt, 0.1f );
	}

	public bool IsIdle() { 
		// A non-zero joySpot counts as busy; Vector3.zero stands for no spot.
		return m_JoySpot == Vector3.zero && !this.isSleeping;
	}
	
	public Transform Head() {
		return m_Head;
	}

	public Transform Mouth() {
		return m_Mouth;
	}

	public Vector3 MouthPosScreen() {
		Camera cm = Camera.main;
		// Projects the mouth to the screen and back at depth dragPlaneZ, giving a point on that
		// plane that lines up with the mouth on screen.
		Vector3 ret = cm.WorldToScreenPoint( m_Mouth.position );
		ret.z = dragPlaneZ;
		ret = cm.ScreenToWorldPoint( ret );
		return ret;
	}

	public void Smile() {
		m_Animator.SetTrigger("Smile");
	}

	public void Wave() {
		m_Animator.SetTrigger("Wave");
	}

	public void DropReaction() {
		m_Animator.SetTrigger("DropObject");
	}

	public void DropBadFood() {
		m_Animator.SetTrigger("DropBadFood" );
	}

	public void BadFood() {
		m_Animator.SetTrigger("BadFood" );
	}

	public void Eat( float chewTime, ParticleSystem chewPart ) {
		MainCharacterStats.Instance.m_EatCount ++;
		m_EatEvent.start();
		m_ChewTime = chewTime;
		// Only one chew effect exists at a time: the old one is destroyed before a new copy of
		// chewPart is made. UpdateEat then keeps it at the mouth and emits only while chewing.
		if ( m_ChewParticles != null ) {
			Destroy( m_ChewParticles.gameObject );
			m_ChewParticles = null;
		}
		if ( chewPart != null ) {
			m_ChewParticles = Instantiate<ParticleSystem>( chewPart );
		}
	}

	public void EatForceStop() {
		m_ChewTime = 0f;
		m_Animator.SetTrigger("ForceIdle");
		m_EatEvent.stop( FMOD.Studio.STOP_MODE.ALLOWFADEOUT );
	}
	
	public void React() {
		m_Animator.SetTrigger("React01");
		m_SoundComponent.Touch();

		
		// Outside room 0, a touch asks CharSwitch to switch. In room 0, the secondary animator
		// reacts after a random delay of up to a quarter second.
		if ( !isInBed ) {
            Singleton<CharSwitch>.Instance.SWitch();
		} else if ( m_Secondary != null ) {
			Invoke( "pendingSecondaryReact", Random.Range(0f, 0.25f ) );
		}
		
		
		if ( m_Color && isSleeping ) 
			m_Color.GoAnger();
	}

	void pendingSecondaryReact() {
			m_Secondary.SetTrigger("React01");	
	}

	public void WakeUp( bool forceWake, int animationTriggerId = -1 ) {

		bool wasSleeping = isSleeping;

	    // A forced wake jumps straight to awake, skipping the cooldown and the animations, and
	    // plays the wake voice only if the character was asleep.
	    if ( forceWake ) {
            m_SleepCount = 10;
			if ( wasSleeping ) {
				m_SoundComponent.WakeUpVO();
			}
            return;
        }

		if ( m_WakeUpTimeOut > 0f ) return;
		m_WakeUpTimeOut = m_WakeUpCoolDown;

		// The step sound uses the count before it is raised. Starting from 0, successive accepted
		// calls play steps 0, 1 and 2, and the third call also wakes the character and plays the
		// voice.
		if ( isSleeping ) m_SoundComponent.WakeUpStep( m_SleepCount );

        m_SleepCount ++;

		if ( m_Color ) m_Color.GoAnger();
		if ( isSleeping ) {
			// The trigger is WakeUp0 followed by the new count, such as WakeUp01 after the first
			// call, unless animationTriggerId is 1 or more.
			m_Animator.SetTrigger("WakeUp0" + ( animationTriggerId < 1? m_SleepCount :animationTriggerId ) );	

			if ( m_Secondary ) {
				// The secondary follows a second later and reads m_SleepCount at that moment,
				// which may have changed in the meantime.
				Invoke( "pendingSecondaryWake", 1f );
			}
		}
		if ( wasSleeping && !isSleeping ) {
			m_SoundComponent.WakeUpVO();
		}
	}

	void pendingSecondaryWake() {
		if ( m_Secondary ) m_Secondary.SetTrigger( "WakeUp0" + m_SleepCount );
    }

	public void ClearForNewRoom() {
		Washer.DoAllClean( true );
		Joy( false );
	}

	public void SetRoom( int roomNbr ) {
		m_RoomNumber = roomNbr;
		// Room 0 puts the character to sleep; any other room makes it awake.
		if ( roomNbr == 0 ) {
            m_SleepCount = 0;
		} else {
            m_SleepCount = 10;
		}
	}

	public void BadFoodN( int badFrameCount ) {
		m_BadFoodFrameTimeout = badFrameCount;
	}

	public void OpenMouthN( int openFrameCount ) {
		m_OpenMouthFrameTimeout = openFrameCount;
	}

	public void OpenMouth ( bool brushOn ) {
		m_Animator.SetBool("OpenMouth", brushOn );
	}

	public void Sad() {
		if ( m_Color ) 
			m_Color.GoSad();
	}

	public void Joy( bool joyOn ) {
		m_IsJoy = joyOn;
		m_Animator.SetBool("Joy", joyOn );
		if ( joyOn ) {
			m_JoyEvent.start();
			if ( m_Color ) 
				m_Color.GoLove();
		} else {
			m_JoyEvent.stop( FMOD.Studio.STOP_MODE.ALLOWFADEOUT );
		}
	}

	public void LookAt( Vector3 tgtSpot ) {
		Vector3 tgtInCamera = Camera.main.transform.InverseTransformPoint( tgtSpot );
		m_LookAtTgt.x = tgtInCamera.x;
		m_LookAtTgt.y = tgtInCamera.y;
		m_LookAtTimeOut = 0.5f;
	}

	public void CleanFace( bool exitRoomClean = false ) {

		if ( m_ToothComplete == null ) return;

		m_ToothComplete.StopFx();

		if ( !exitRoomClean ) 
			return;

		// The secondary tooth effect is stopped only when leaving the room, and only when the main
		// one exists.
		if ( m_ToothCompleteSecondary == null ) 
			return;
		
		m_ToothCompleteSecondary.StopFx();
	}

	/// <summary>
	/// Counts brush spots up and down with no floor. MainCharacterStats treats a count below 1 as
	/// washed.
	/// </summary>
	public void BrushSpot( bool isAdded ) {
		if ( isAdded ) m_BrushSpotCounter ++;
		else
			m_BrushSpotCounter --;
	}
}
