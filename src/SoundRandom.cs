using UnityEngine;

/// <summary>
/// Plays its AudioSources in turn, beginning at a random one.
/// </summary>
public class SoundRandom : MonoBehaviour {

    int                 m_NextSoundIdx;
    public AudioSource[]  m_Sounds;
	
    // Use this for initialization
    void Start ()
    {
        if(m_Sounds.Length == 0)
            m_Sounds = GetComponents<AudioSource>();
        // The int overload excludes the max, so with 3 sources the start is 0, 1 or 2.
        m_NextSoundIdx = Random.Range(0, m_Sounds.Length);
    }

    public void PlaySound()
    {
        if(m_Sounds.Length == 0)
            return;
        m_Sounds[m_NextSoundIdx].Play();
        // With 3 sources the order after index 1 is 2, 0, 1, and so on.
        if(m_Sounds.LongLength != 1)
            m_NextSoundIdx = (m_NextSoundIdx + 1) % m_Sounds.Length;
    }
    
}
