/*
 * On Awake, plays the logo movie full screen, cancellable by input, only while MenuStatic's sun-up
 * count is zero.
 */
using UnityEngine;

public class VideoPlayer : MonoBehaviour {

    int m_RunCount = 1;


    void Awake()
    {
        if (Singleton<MenuStatic>.Instance.m_SunUpCount == 0)
            StartMovie();
    }

    void CheckRunCount()
    {
        string prefsKeyName = "intor_run_count_dev01";
        // Reads the stored count, defaulting to 0, then saves it plus one.
        m_RunCount = PlayerPrefs.GetInt(prefsKeyName, 0);

		PlayerPrefs.SetInt(prefsKeyName, m_RunCount + 1); // update.
    }

    void StartMovie()
    {
        Handheld.PlayFullScreenMovie("logo.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);

    }
}
