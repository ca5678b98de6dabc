/*
 * Shows the frame rate on the attached Text, averaged over each 10 frames of unscaled time and
 * paired with the target rate, and turns the text red on slow frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour {

    Text m_Text;
    int m_FrameCounter;
    float m_TimeAccumilate;
    float m_FPS;
    float m_RedFlagT;

    public void FlipRate()
    {
        // Toggles the target: any value above 45 becomes 30, and anything else becomes 60.
        if(Application.targetFrameRate > 45)
        {
            Application.targetFrameRate = 30;
            Debug.Log("fps to 30");
        }
        else
        {
            Application.targetFrameRate = 60;
            Debug.Log("fps to 60");
        }
    }

	// Use this for initialization
	void Start () {
        m_Text = GetComponent<Text> ();
        m_FrameCounter = 0;
        m_TimeAccumilate = 0.0f;
        m_Text.color = Color.cyan;
	}
	
    // Update is called once per frame
    void Update()
    {
        m_FrameCounter++;
        m_TimeAccumilate += Time.unscaledDeltaTime;

        if (m_FrameCounter == 10)
        {
            // For example, 10 frames taking 0.2 s gives 50, shown as "50-60" when the target is
            // 60.
            m_FPS = 10.0f / m_TimeAccumilate;
            m_FrameCounter = 0;
            m_TimeAccumilate = 0.0f;
            m_Text.text = Mathf.RoundToInt(m_FPS).ToString() + "-" + Application.targetFrameRate.ToString();
        }

        // A single frame longer than 1/18 s (about 55.6 ms) turns the text red, otherwise black;
        // this overrides the cyan set in Start.
        m_Text.color = Time.unscaledDeltaTime > (1.0f / 18.0f) ? Color.red : Color.black;
    }
}
