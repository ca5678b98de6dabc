/*
 * Touch target that fires "wakeUp" on the Animator found on it or its children when a touch ends;
 * touch start does nothing.
 */
using UnityEngine;

public class _charAniTest : Touchable
{

    Animator m_Animator;


    // Use this for initialization
    void Start()
    {
        m_Animator = GetComponentInChildren<Animator>();

    }

    public override void ToucheOff(InputMaster.ATouch aTouch)
    {
        Debug.Log("  touchOff:  >> END");
        m_Animator.SetTrigger("wakeUp");
    }

    public override void ToucheOn(InputMaster.ATouch aTouch, Vector3 touchPos)
    {
    }

}
