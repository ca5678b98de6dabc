/*
 * Shakes the main camera with three springs, one each for x offset, y offset and roll, scaled by
 * per-axis amplitudes around the pose captured in Start. TriggerShake pushes each spring with its
 * activation force for m_ActivationT and can vibrate the device. Update steps the springs and
 * rewrites the camera every frame. Enabling the component again reapplies the inspector spring
 * settings and shakes, and disabling restores the rest pose.
 */
using UnityEngine;

public class CameraShaker : MonoBehaviour {

	public float    m_XAmplitude        = 5f;
	public float    m_XSpringHardness   = 200f;
	public float    m_XSpringFriction   = 0.1f;
	public float    m_XActivation       = 50f;

	public float    m_YAmplitude        = 5f;
	public float    m_YSpringHardness   = 170f;
	public float    m_YSpringFriction   = 0.07f;
	public float    m_YActivation       = 50f;

	public float    m_RollAmplitude     = 45f;
	public float    m_RollSpringHardness= 200f;
	public float    m_RollSpringFriction= 0.12f;
	public float	m_RollActivation    = 50f;

	public float    m_ActivationT       = 0.1f;

	public bool     m_Vibrate = true;

	private Spring  m_SpringX;
	private Spring  m_SpringY;
	private Spring  m_SpringRoll;
	private Transform m_TheCamera;
	private Vector3 m_ZeroPos;
	private Vector3 m_ZeroAngles;

	/// <summary>
	/// The rest pose is captured once here, so other moves of the camera while this runs are
	/// overwritten by Update.
	/// </summary>
	void Start () 
	{
		m_SpringX = new Spring();
		m_SpringY = new Spring();
		m_SpringRoll = new Spring();

		InitSpringsParams();

		m_TheCamera = Camera.main.transform;

		m_ZeroPos = m_TheCamera.transform.position;
		m_ZeroAngles = m_TheCamera.transform.eulerAngles;
	}

	private void InitSpringsParams()
	{
		m_SpringX.m_SpringScale = m_XSpringHardness;
		m_SpringX.m_FrictionScale = m_XSpringFriction;
		
		m_SpringY.m_SpringScale = m_YSpringHardness;
		m_SpringY.m_FrictionScale = m_YSpringFriction;

		m_SpringRoll.m_SpringScale = m_RollSpringHardness;
		m_SpringRoll.m_FrictionScale = m_RollSpringFriction;
	}

	void OnEnable()
	{
		// Unity calls the first OnEnable before Start builds the springs, so it is skipped; only a
		// later re-enable triggers a shake.
		if(m_SpringX == null)
			return;

		InitSpringsParams();

		TriggerShake();
	}

	void OnDisable()
	{
		if(m_SpringX == null || m_TheCamera == null)
			return;

		m_TheCamera.transform.position = m_ZeroPos;
		m_TheCamera.transform.eulerAngles = m_ZeroAngles;
	}
	
	// Update is called once per frame
	void Update () {
		m_SpringX.Update();
		m_SpringY.Update();
		m_SpringRoll.Update();

		// e.g. a spring value of 0.2 with amplitude 5 puts the camera 1 unit along x from its rest
		// position.
		m_TheCamera.transform.position = m_ZeroPos + new Vector3(m_XAmplitude * m_SpringX.GetValue(), m_YAmplitude * m_SpringY.GetValue(), 0f);
		m_TheCamera.transform.eulerAngles = m_ZeroAngles + new Vector3(0f, 0f, m_RollAmplitude * m_SpringRoll.GetValue());
	}

	public void TriggerShake()
	{
		m_SpringX.ApplyForce(m_XActivation, m_ActivationT);
		m_SpringY.ApplyForce(m_YActivation, m_ActivationT);
		m_SpringRoll.ApplyForce(m_RollActivation, m_ActivationT);

		if(m_Vibrate)
			Handheld.Vibrate();
	}

}
