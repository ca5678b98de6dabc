/*
 * Blends the ambient light, directional light and camera background toward the preset last passed
 * to Apply. Until Apply is called after the first frame with a preset already active, Update eases
 * values by m_Smooth per frame from their current state. After that, each Apply starts a timed,
 * eased blend from the previous preset over m_TransitionTime seconds.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class LightMaster : Singleton<LightMaster>
{
	public float m_Smooth = 0.1f;

	public float m_TransitionTime = 2.0f;
	public BBEasing.EaseType m_TransitionEase = BBEasing.EaseType.easeOutBack;

	float m_T = 0;
	LightPreset m_ActivePreset;
	LightPreset m_PrevPreset;

	BBEasing.EasingFunction m_Ease;
	Light m_TheLight;
	Camera m_TheCamera;

	bool m_FirstTime = true;

	// Use this for initialization
	void Start () {

		m_TheLight = GetComponent<Light>();
		m_Ease = BBEasing.GetEasingFunction(m_TransitionEase);
	}
	
	public void Apply (LightPreset lightPreset)
	{
		m_PrevPreset = m_ActivePreset;
		m_ActivePreset = lightPreset;
		m_T = 0;
	}

	// Update is called once per frame
	void Update () {
	
		// Drops any preset recorded before the first frame, so presets enabled at load are eased
		// in from the scene's current values.
		if(m_FirstTime)
		{
			m_PrevPreset = null;
			m_FirstTime = false;
		}



		if(m_PrevPreset == null)
		{
			UpdateTransitionA();
		}
		
		else
		{
			UpdateTransition();
		}
	}

	void UpdateTransition()
	{
		// With m_TransitionTime 2 at 60 fps this adds about 0.0083 a frame, finishing in 120
		// frames.
		m_T = Mathf.Min(1, m_T + Time.deltaTime / m_TransitionTime);
		// easeOutBack may go above 1, but these Lerp calls clamp t, so the values stop at the
		// target.
		float transitionT = m_Ease(0, 1, m_T);
		
		RenderSettings.ambientMode = AmbientMode.Trilight;
		RenderSettings.ambientLight	= Color.Lerp(m_PrevPreset.m_Ambient, m_ActivePreset.m_Ambient, transitionT);
		RenderSettings.ambientIntensity = Mathf.Lerp(m_PrevPreset.m_AmbiIntensity, m_ActivePreset.m_AmbiIntensity, transitionT);
		
		m_TheLight.color = Color.Lerp(m_PrevPreset.m_Directional, m_ActivePreset.m_Directional, transitionT);
		m_TheLight.intensity = Mathf.Lerp(m_PrevPreset.m_DirIntensity, m_ActivePreset.m_DirIntensity, transitionT);
		m_TheLight.transform.rotation = Quaternion.Lerp(m_PrevPreset.transform.rotation, m_ActivePreset.transform.rotation, transitionT);

		m_TheCamera = Camera.main;
		m_TheCamera.backgroundColor = Color.Lerp(m_PrevPreset.m_CameraBgd, m_ActivePreset.m_CameraBgd, transitionT);
	}

	void UpdateTransitionA()
	{
		// There is nothing to approach until Apply has been called.
		if(m_ActivePreset == null)
		{
			return;
		}
		
		RenderSettings.ambientMode = AmbientMode.Trilight;
		RenderSettings.ambientLight	= Color.Lerp(RenderSettings.ambientLight, m_ActivePreset.m_Ambient, m_Smooth);
		RenderSettings.ambientIntensity = Mathf.Lerp(RenderSettings.ambientIntensity, m_ActivePreset.m_AmbiIntensity, m_Smooth);
		
		m_TheLight.color = Color.Lerp(m_TheLight.color, m_ActivePreset.m_Directional, m_Smooth);
		m_TheLight.intensity = Mathf.Lerp(m_TheLight.intensity, m_ActivePreset.m_DirIntensity, m_Smooth);
		m_TheLight.transform.rotation = Quaternion.Lerp(m_TheLight.transform.rotation, m_ActivePreset.transform.rotation, m_Smooth);

		m_TheCamera = Camera.main;
		m_TheCamera.backgroundColor = Color.Lerp(m_TheCamera.backgroundColor, m_ActivePreset.m_CameraBgd, m_Smooth);
	}
}
