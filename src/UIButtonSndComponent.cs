/*
 * Plays a click from an FMOD event that is created on the first click and restarted on later
 * clicks; an empty path never creates one.
 */
using UnityEngine;
using FMODUnity;

public class UIButtonSndComponent : MonoBehaviour {

    [EventRef]
    public string   m_ClickSnd;

    FMOD.Studio.EventInstance     m_ClickSndEvent;
    
    public void PlayClick()
    {
        if(m_ClickSnd != string.Empty &&
            m_ClickSndEvent == null)
        {
            m_ClickSndEvent = RuntimeManager.CreateInstance(m_ClickSnd);
        }
        
        if (m_ClickSndEvent != null)
            m_ClickSndEvent.start();
    }
}
