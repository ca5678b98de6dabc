/*
 * Plays an FMOD event while the object is enabled, then stops it with fade-out and releases it
 * when disabled or destroyed. In localized mode the path is built through LangMaster on each
 * enable; otherwise the fixed path is used.
 */
using UnityEngine;

public class SimpleSnd : MonoBehaviour {

    [FMODUnity.EventRef]
    public string   m_ActiveLoop;
    FMOD.Studio.EventInstance m_ActiveLoopEvent;
    public bool     m_IsLoco;
    bool m_IsUp;

    public string   m_ActiveLoopLoco = "End";

    // Use this for initialization
    void Start()
    {
        m_IsUp = true;
    }


    void SetUpSound()
    {
        // An empty path leaves the event unset, so nothing plays.
        if (m_ActiveLoop != string.Empty &&
            m_ActiveLoopEvent == null)
        {
            m_ActiveLoopEvent = FMODUnity.RuntimeManager.CreateInstance(m_ActiveLoop);
        }

    }

    void PlaySound()
    {
        if (m_IsLoco)
        {
            string fullSndStr = Singleton<LangMaster>.Instance.GetFullSoundAssetStr(m_ActiveLoopLoco);
            // Creates a new instance on every enable, which StopReleaseSound releases on disable.
            m_ActiveLoopEvent = FMODUnity.RuntimeManager.CreateInstance(fullSndStr);
            if (m_ActiveLoopEvent != null)
                m_ActiveLoopEvent.start();
        }
        else
        {
            SetUpSound();
            if (m_ActiveLoopEvent != null)
                m_ActiveLoopEvent.start();
        }
    }

    void StopReleaseSound()
    {
        if (m_ActiveLoopEvent != null)
        {
            m_ActiveLoopEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            m_ActiveLoopEvent.release();
            // Clearing the field lets SetUpSound create a new instance on the next enable and
            // makes the later OnDestroy call do nothing.
            m_ActiveLoopEvent = null;
        }
    }

    void OnEnable()
    {
        PlaySound();
    }


    void OnDisable()
    {
        StopReleaseSound();
    }

    void OnDestroy()
    {
        StopReleaseSound();
    }
}
