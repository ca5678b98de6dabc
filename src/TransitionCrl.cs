/*
 * Plays the enter clip on start. When RoomMaster's leave callback fires, it plays the leave clip
 * after m_LeaveDelay seconds, each clip through an AnimationClipPlayable on the required Animator.
 */
using UnityEngine;
using UnityEngine.Experimental.Director;

[RequireComponent(typeof(Animator))]
public class TransitionCrl : MonoBehaviour {

    public AnimationClip        m_EnterClip;
    public AnimationClip        m_LeaveClip;
    public float                m_LeaveDelay = 1.0f;

    void Start ()
    {
        RoomMaster.s_DeligatesLeave += Leave;
        StartEnterAnimation();
    }

    void StartEnterAnimation()
    {
        AnimationClipPlayable p = new AnimationClipPlayable(m_EnterClip);
        p.time = 0;
        GetComponent<Animator>().Stop();
        GetComponent<Animator>().Play(p);

        GetComponent<Animator>().Rebind(); // do dumb 1st time thing for mecanime.
    }

    void StartLeaveAnimation()
    {
        AnimationClipPlayable p = new AnimationClipPlayable(m_LeaveClip);
        p.time = 0;
        GetComponent<Animator>().Stop();
        GetComponent<Animator>().Play(p);

        GetComponent<Animator>().Rebind(); // do dumb 1st time thing for mecanime.

    }

    public void Leave()
    {
        // Unsubscribes first, so a repeated leave signal cannot queue a second leave animation;
        // the animation is started by method name through Invoke.
        RoomMaster.s_DeligatesLeave -= Leave;
        Invoke("StartLeaveAnimation", m_LeaveDelay);
    }
}
