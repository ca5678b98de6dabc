/*
 * Singleton that drives a scene's sequence of rooms. It enters the room stored as progress in
 * MenuStatic, and it tracks the stage, completion and elapsed time inside the current room.
 * NextRoom either leaves the room and enters the next one after a delay, or ends the scene after
 * the last room. Static getters expose this state to UI such as the home and next-room buttons. It
 * also owns the transition sound and a replaceable ambient loop, and releases both on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomMaster : Singleton<RoomMaster>
{
    public delegate void LeaveEvent();
    /// <summary>
    /// These are static, so they outlive any one instance; Awake resets both.
    /// </summary>
    public static LeaveEvent s_DeligatesLeave = null;
    public static LeaveEvent s_DeligatesLeaveFinalScene;

    public Room[]   m_Rooms;
    public float    m_EnterDelay = 1.5f;

    FadeOutLoad     m_EndFade;

    [FMODUnity.EventRef]
    public string   m_TransitionSnd;
    FMOD.Studio.EventInstance m_TxSoundEvent;
    FMOD.Studio.EventInstance m_AmbientLoopEvent;

    int     m_RoomIdx;
    int     m_InRoomStage;
    bool    m_IsRoomComplete;
    bool    m_IsSceneComplete;
    float   m_InRoomTime;


    /// <summary>
    /// Each getter reads through the singleton instance, so a RoomMaster must exist when it is
    /// called.
    /// </summary>
    public static int roomIdx       { get { return Singleton<RoomMaster>.Instance.m_RoomIdx; } }
    public static int inRoomStage   { get { return Singleton<RoomMaster>.Instance.m_InRoomStage; } }
    public static bool isRoomComplete { get { return Singleton<RoomMaster>.Instance.m_IsRoomComplete; } }
    public static float inRoomTime   { get { return Singleton<RoomMaster>.Instance.m_InRoomTime; } }

    void Awake()
    {
        s_DeligatesLeave = null;
        s_DeligatesLeaveFinalScene = null;
        m_EndFade = Singleton<FadeOutLoad>.Instance;
    }

    void Start ()
    {
        // Resumes at the room index stored for this scene, so m_Rooms must have an element at that
        // index or DefferedEnter throws.
        m_RoomIdx = Singleton<MenuStatic>.Instance.GetCurrentSceneRoomComplete();
        DefferedEnter();
        m_TxSoundEvent = FMODUnity.RuntimeManager.CreateInstance(m_TransitionSnd);
    }

    void Update ()
    {
        m_InRoomTime += Time.deltaTime;
    }

    void DefferedFade()
    {
        m_EndFade.StartFade();
    }

    void DefferedWave()
    {
        Singleton<MainCharacter>.Instance.Wave();
    }

    /// <summary>
    /// Resets time, stage and completion before entering. It is also called by name through Invoke,
    /// so renaming it breaks that string.
    /// </summary>
    void DefferedEnter()
    {
        m_InRoomTime = 0.0f;
        m_InRoomStage = 0;
        m_IsRoomComplete = false;
        m_Rooms [m_RoomIdx].Enter(1.0f);
    }

    void FadeOut()
    {
    }

    void GotoEnd()
    {
        print("  THE SCENE COMPLETE!!!! --->>>  ");
        m_IsSceneComplete = true;
        Singleton<MenuStatic>.Instance.GameOver();
        Singleton<MenuStatic>.Instance.SetCurrentSceneRoomComplete(10);
        Singleton<MainCharacter>.Instance.soundComponent.PokaPoka();

        if (s_DeligatesLeaveFinalScene != null)
            s_DeligatesLeaveFinalScene();

        // The character waves 2 s after the scene ends and the fade starts at 5 s, both run by
        // method name.
        Invoke("DefferedWave", 2.0f);
        Invoke("DefferedFade", 5.0f);
    }

    public void Home()
    {
        Singleton<MainCharacter>.Instance.ClearForNewRoom();
        Singleton<MenuStatic>.Instance.GameOver();
        m_EndFade.StartFade();
    }

    void GotoNextRoom()
    {

        Singleton<MainCharacter>.Instance.ClearForNewRoom();

        // Leaves the current room before incrementing the index. The next room is entered only
        // when DefferedEnter fires m_EnterDelay seconds later (1.5 s by default).
        m_Rooms [m_RoomIdx].Leave();
        m_TxSoundEvent.start();
        m_RoomIdx++;
        Invoke("DefferedEnter", m_EnterDelay);
    }

    public void Advance()
    {
        // Each advance lights the scene in MenuStatic and raises the stage count, which lets the
        // home button appear.
        Singleton<MenuStatic>.Instance.SetCurSceneLightOn();
        m_InRoomStage++;
        m_Rooms [m_RoomIdx].Advance();
    }

    public void CompleteActivity()
    {
        // Only sets the flag; it stays true until DefferedEnter clears it for the next room.
        m_IsRoomComplete = true;
    }

    public void NextRoom()
    {
        // While the next room waits to enter (still inactive), the room already left is not left again.
        if (!m_Rooms [m_RoomIdx].gameObject.activeSelf)
            return;

        // With 4 rooms, index 3 is the last, so NextRoom there ends the scene instead of
        // advancing.
        if (m_RoomIdx >= m_Rooms.Length - 1)
        {
            GotoEnd();
        }
        else
        {
            GotoNextRoom();
        }
    }

    public bool RoomIsActive()
    {
        // False once GotoEnd marks the scene complete or when no MainCharacter exists.
        return m_RoomIdx < m_Rooms.Length && Singleton<MainCharacter>.isExisting && !m_IsSceneComplete;
    }

    public void StopAmbientLoop()
    {
        // Clearing the field makes a repeated stop do nothing.
        if (m_AmbientLoopEvent != null)
        {
            m_AmbientLoopEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            m_AmbientLoopEvent.release();
            m_AmbientLoopEvent = null;
        }
    }

    public void SetAmbientLoop(string loopAssetName)
    {

        // Any running loop is faded out and released before the new asset starts.
        if (m_AmbientLoopEvent != null)
        {
            m_AmbientLoopEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            m_AmbientLoopEvent.release();
        }

        m_AmbientLoopEvent = FMODUnity.RuntimeManager.CreateInstance(loopAssetName);
        m_AmbientLoopEvent.start();
    }

    void OnDestroy()
    {
        StopAmbientLoop();
        if (m_TxSoundEvent != null)
            m_TxSoundEvent.release();
    }
}
