using UnityEngine;

public class ZenrevoConfig : Singleton<ZenrevoConfig> {

	public static bool isWideScreen;

	/// <summary>
	/// Wide from an aspect of 1.5 up: 16:9 and 16:10 are wide, 4:3 is not.
	/// </summary>
	public void Run() {
		isWideScreen = (float)Screen.width / Screen.height >= 1.5f;
	}
}
