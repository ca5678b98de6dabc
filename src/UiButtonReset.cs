/*
 * Button handler that sends the player home through RoomMaster's Home.
 */
using UnityEngine;

public class UiButtonReset : Singleton<UiButtonReset>
{

    public UiButtonReset()
    {
    }

    public void LoadHouse()
    {
        Singleton<RoomMaster>.Instance.Home();
    }
}
