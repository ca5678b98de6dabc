/*
 * Button handler that stops the story sound through MenuMaster.
 */
using UnityEngine;

public class UiButtonSkip : MonoBehaviour {

	public void StopStory () {
	
        Singleton<MenuMaster>.Instance.StopStorySound();
	}
}
