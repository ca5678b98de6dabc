/*
 * Hides its children while LangMaster's run count is below 1 and shows them again once
 * MenuStatic's sun-up count is positive.
 */
using UnityEngine;

public class RunCountActivator : MonoBehaviour {

	public RunCountActivator()
	{	
	}

	// Use this for initialization
    void Awake()
    {
        // The run count is checked only here, once.
        CheckActivate();
    }

    void CheckActivate()
    {
		if (Singleton<LangMaster>.Instance.runCount < 1)
            HideSelf(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the children reappear as soon as the count rises.
        if (Singleton<MenuStatic>.Instance.m_SunUpCount > 0)
            HideSelf(false);
    }

    void HideSelf(bool doHide)
    {
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).gameObject.SetActive(!doHide);
    }
}
