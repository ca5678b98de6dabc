using UnityEngine;
using System.Collections;

public class _aniTester : MonoBehaviour {

    Animator m_Animator;

	// Use this for initialization
	void Start () {
        m_Animator = GetComponent<Animator>();
        
        // Sets "doJump" 5 s after start. The printed times show the request and the play.
        StartCoroutine(AniDelay());
	}
	
	// Update is called once per frame
	void Update () {
	}

    IEnumerator AniDelay()
    {
        print("   REQUEST play >>>>>>> " + Time.time);
        yield return new WaitForSeconds(5);
        m_Animator.SetTrigger("doJump");
        print("   ANNIM play >>>>>>> " + Time.time);
    }
}
