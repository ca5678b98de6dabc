/*
 * Each frame, activates only the child whose name matches LangMaster's current logo code and
 * deactivates every other child.
 */
using UnityEngine;

public class AutoLocalizer : MonoBehaviour
{

    void Update()
    {
        var logoStr = Singleton<LangMaster>.Instance.GetLocalLogoCode();
        int i, maxi = transform.childCount;
        for (i = 0; i < maxi; i++)
        {
            var c = transform.GetChild(i);
            c.gameObject.SetActive(c.name == logoStr);
        }
    }
}
