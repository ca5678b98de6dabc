/*
 * Base for screens on ScreenStack; subclasses push or pop themselves and override the back
 * handler, which does nothing by default.
 */
using UnityEngine;


public class ScreenStackItem : MonoBehaviour 
{
    public virtual void OnBackButtonPressed()
    {
    }

    public void AddToScreenStack()
    {
        ScreenStack.Instance.PushScreenItem(this);
    }
    
    public void RemoveFromScreenStack()
    {
        ScreenStack.Instance.PopScreenItem(this);
    }
}
