/*
 * Stops the legacy Animation on start, then after five seconds plays the "_testJump" clip, logging
 * the time of the request and of the play.
 */
using UnityEngine;
using System.Collections;

public class _aniTestAnimation : MonoBehaviour {

    Animation m_Animation;

	// Use this for initialization
	void Start () {
        m_Animation = GetComponent<Animation>();
        m_Animation.Stop();
        StartCoroutine(AniDelay());
	}
	
	// Update is called once per frame
	void Update () {
	}

    IEnumerator AniDelay()
    {
        print("   REQUEST play >>>>>>> " + Time.time);
        yield return new WaitForSeconds(5);
        m_Animation.Play("_testJump");
        print("   ANNIM play >>>>>>> " + Time.time);
    }
}
