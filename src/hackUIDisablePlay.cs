using UnityEngine;

public class hackUIDisablePlay : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Singleton<MenuMaster>.Instance.isSelectMode)
        {
            // Once inactive, Update no longer runs, so this object never reactivates itself.
            gameObject.SetActive(false);
        }
    }
}
