/*
 * Home button that starts off screen and eases to its placed position once the player is past the
 * first room or stage and the timeout has run out.
 */
using UnityEngine;

public class InGameHomeBtn : MonoBehaviour
{
    public bool     m_ForceOn;

    Vector3 m_OnScreenPos;
    public Vector3 m_OffScreen = new Vector3(-120.0f, 0.0f, 0.0f);
    public float   m_TimeOut = 1;
    public float   m_Smooth = 0.1f;

    void Start()
    {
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

        bool isShown = RoomMaster.inRoomStage > 0 || RoomMaster.roomIdx > 0;
        if (!isShown)
            return;

        // The timeout counts down only while shown and is never reset.
        m_TimeOut -= Time.deltaTime;
        if (m_TimeOut > 0.0f)
            return;

        transform.position = Vector3.Lerp(transform.position, m_OnScreenPos, m_Smooth);
    }
}
