using UnityEngine;

public class NextRoomBtn : MonoBehaviour {


    public bool m_ForceOn;

    [FMODUnity.EventRef]
    public string m_ApearSnd;
    FMOD.Studio.EventInstance m_ApearSndEvent;
    bool m_ApearSndDone;

    Vector3 m_OnScreenPos;
    public Vector3 m_OffScreen = new Vector3(120.0f, 0.0f, 0.0f);
    public float m_TimeOut = 5;
    public float m_Smooth = 0.1f;
    float m_Delay;

    void Start()
    {
        m_Delay = m_TimeOut;
        m_OnScreenPos = transform.position;
        transform.position += m_OffScreen;
    }

    void Update()
    {
        if (m_ForceOn)
        {
            transform.position = m_OnScreenPos;
            return;
        }

        // While the room is incomplete, the button slides back off, and the wait and the appear
        // sound are re-armed for the next completion.
        if (!RoomMaster.isRoomComplete)
        {
            m_TimeOut = m_Delay;
            m_ApearSndDone = false;
            transform.position = Vector3.Lerp(transform.position, m_OnScreenPos + m_OffScreen, m_Smooth);
            return;
        }

        // Each completed room waits m_TimeOut seconds before the button comes in.
        m_TimeOut -= Time.deltaTime;
        if (m_TimeOut > 0.0f)
            return;
     
        transform.position = Vector3.Lerp(transform.position, m_OnScreenPos, m_Smooth);

        PlayAppear();
    }

    public void PlayAppear()
    {
        // Plays at most once each time the room becomes complete.
        if (m_ApearSndDone)
            return;

        m_ApearSndDone = true;

        // The instance is created on first use and reused after that.
        if (m_ApearSnd != string.Empty &&
            m_ApearSndEvent == null)
        {
            m_ApearSndEvent = FMODUnity.RuntimeManager.CreateInstance(m_ApearSnd);
        }

        if (m_ApearSndEvent != null)
            m_ApearSndEvent.start();
    }

}
