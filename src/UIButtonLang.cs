/*
 * Language button that sets its locale in LangMaster, fires the parent Animator's Action trigger,
 * plays a click and hides the language selection.
 */
using UnityEngine;

public class UIButtonLang : MonoBehaviour {

    public LangMaster.eLocales m_MyLang;

    [FMODUnity.EventRef]
    public string m_ClickSnd;
    FMOD.Studio.EventInstance m_ClickSndEvent;

    public void DoSetLang()
    {
        Singleton<LangMaster>.Instance.SetLang(m_MyLang, true);
        GetComponentInParent<Animator>().SetTrigger("Action");

        PlayClick();
        Singleton<MenuMaster>.Instance.OnHideLanguageSelection();

	}


    void PlayClick()
    {

        // The click instance is created on first use and reused afterwards; an empty path creates
        // none.
        if (m_ClickSnd != string.Empty &&
            m_ClickSndEvent == null)
        {
            m_ClickSndEvent = FMODUnity.RuntimeManager.CreateInstance(m_ClickSnd);
        }

        if (m_ClickSndEvent != null)
            m_ClickSndEvent.start();
    }
}
