using UnityEngine;
using UnityEngine.Experimental.Director;

[RequireComponent(typeof(Animator))]
public class _animatedClip : MonoBehaviour
{

    public AnimationClip m_Clip;

    // Use this for initialization
    void Start()
    {
        // Plays m_Clip on start through a playable on the required Animator.
        AnimationClipPlayable playable = new AnimationClipPlayable(m_Clip);

        GetComponent<Animator>().Play(playable);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
