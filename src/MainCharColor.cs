/*
 * Blends a set of materials toward a mood color. GoLove, GoAnger and GoSad each set their timer to
 * m_InStateT. Update counts every timer down and picks the mood with the most time left, or idle
 * once all timers are negative. It then lerps the shared color toward that mood by m_Smooth per
 * frame, so the fade speed depends on the frame rate.
 */
using UnityEngine;

public class MainCharColor : MonoBehaviour {

    public Material[] m_Materials;

    Color m_CurrentColor;
    Color m_TgtColor;

    float m_LoveT, m_AngerT, m_SadT;
    public Color m_ColorIdle = Color.white;
    public Color m_ColorLove = Color.green;
    public Color m_ColorAnger = Color.red;
    public Color m_ColorSad = Color.blue;

    public float m_Smooth = 0.02f;

    public float m_InStateT = 3;

    // Use this for initialization
	void Start () {
        m_TgtColor = m_ColorIdle;
        m_CurrentColor = m_ColorIdle;
	}
	
	// Update is called once per frame
	void Update () {

        m_SadT -= Time.deltaTime;
        m_LoveT -= Time.deltaTime;
        m_AngerT-= Time.deltaTime;

        // GoIdle sets the timers to zero, and the subtraction above makes them negative, so idle
        // is chosen on the next Update.
        if ( m_LoveT < 0f && m_SadT < 0f && m_AngerT < 0f ) {
            m_TgtColor = m_ColorIdle;
        } else { 
            // Ties fall through to sad: love and anger both at 2 with sad negative gives sad.
            if ( m_LoveT > m_SadT && m_LoveT > m_AngerT ) {
                m_TgtColor = m_ColorLove;
            } else
            if ( m_AngerT > m_SadT && m_AngerT > m_LoveT ) {
                m_TgtColor = m_ColorAnger;
            } else
                m_TgtColor = m_ColorSad;
        }
        m_CurrentColor = Color.Lerp( m_CurrentColor, m_TgtColor, m_Smooth );

        // Writes straight into the assigned material assets, so every renderer sharing one of them
        // changes color too.
        foreach ( Material mat in m_Materials )
            mat.color = m_CurrentColor;
	}

    void UpdateDbg() {

        float cycle = 10.0f;
        float t = Mathf.PingPong(Time.time, cycle) / cycle; 

        m_CurrentColor = Color.Lerp( m_ColorIdle, m_ColorLove, t );

        foreach ( Material mat in m_Materials ) {
            mat.color = m_CurrentColor;
        }
    }

    public void GoLove() {
        m_LoveT = m_InStateT;
    }

    public void GoAnger() {
        m_AngerT = m_InStateT;
    }

    public void GoSad() {
        m_SadT = m_InStateT;
    }

    public void GoIdle() {
        m_SadT = 0f;
        m_LoveT = 0f;
        m_AngerT = 0f;
    }
}
