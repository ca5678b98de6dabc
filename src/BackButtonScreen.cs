/*
 * While enabled, this screen sits on the screen stack and answers the back key by clicking its
 * assigned button.
 */
using UnityEngine;

using UnityEngine.UI;

public class BackButtonScreen : ScreenStackItem 
{
    public  Button  m_backButton;

    public override void OnBackButtonPressed()
    {
        // Unassigned or disabled buttons are skipped.
        if (m_backButton != null && m_backButton.onClick != null && m_backButton.enabled)
            m_backButton.onClick.Invoke();
    }

    void OnEnable()
    {
        AddToScreenStack();
    }

    void OnDisable()
    {
        RemoveFromScreenStack();
    }
}
