using UnityEngine;

/// <summary>
/// Reapplies m_AmbientLight every frame so its value can be animated.
/// </summary>
public class MenuController : MonoBehaviour {
	
	public Color			m_AmbientLight;
	
	private Animator		m_TheAnimator;
	
	// Use this for initialization
	void Start () {
		m_TheAnimator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		RenderSettings.ambientLight = m_AmbientLight;
	}
	
	/// <summary>
	/// Called from an animation event when the sunrise finishes.
	/// </summary>
	public void SunIsUp() {
		Singleton<MenuStatic>.Instance.SetSunUp();
	}
}
