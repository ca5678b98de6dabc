/*
 * Touchable prop that reacts to touches by rotating toward an active pose, playing an animator
 * trigger and toggling a controlled object and its inverse. In Switch mode the toggle happens when
 * the actor deactivates after the touch is released. In Hold2Activate mode the controlled object
 * is shown on touch and hidden again after release. A touch activates only after the cooldown has
 * run out. Each touch resets the deactivation countdown, which runs only while the actor is not
 * touched.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class TouchActor : Touchable
{
	public enum eActivationType
	{
		Switch = 0,
		Hold2Activate = 1,
	}

	/// <summary>
	/// Minimum time the actor stays active after a touch; values under 0.3 seconds are raised to
	/// 0.3.
	/// </summary>
	public float m_MinActivationTime;
	public Vector3 m_ActiveRotation;
	public GameObject m_Controlled;
	public GameObject m_ControlledInverce;
	public eActivationType m_ActivationType;
	/// <summary>
	/// When set, the first DoTheWork disables the component, which stops Update and makes later
	/// touches return early.
	/// </summary>
	public bool m_Once;
	public string m_AniTrigger = "Action";
	public float m_CoolDownTime = 2f;

	private float m_TimeOut;
	private float m_DeactivateTimeout;
	private bool m_IsActivated;
	private bool m_IsTouched;
	private Vector3 m_ZeroRotation;
	private Animator m_Animator;

	public bool isTouched { get { return m_IsTouched; } }

	public bool isActivated { get { return m_IsActivated; } }

	void Start()
	{
		m_ZeroRotation = transform.localEulerAngles;
		m_Animator = GetComponent<Animator>();
		if (m_Animator == null)
		{
			m_Animator = GetComponentInChildren<Animator>();
		}
		gameObject.layer = LayerMask.NameToLayer("Touchable");

		switch (m_ActivationType)
		{
			case eActivationType.Switch:
				break;
			case eActivationType.Hold2Activate:
				// Hold2Activate starts with the controlled object hidden, and this step needs
				// m_Controlled to be set.
				m_Controlled.SetActive(false);
				if (m_ControlledInverce != null)
				{
					m_ControlledInverce.SetActive(true);
				}

				break;
		}
	}

	void Update()
	{
		if (!m_IsTouched && m_IsActivated)
		{
			// e.g. with m_MinActivationTime 0, the actor stays active 0.3 seconds after release
			// and then deactivates.
			m_DeactivateTimeout -= Time.deltaTime;
			if (m_DeactivateTimeout <= 0)
			{
				Deactivate();
			}
		}

		m_TimeOut -= Time.deltaTime;

		Vector3 roto = transform.localEulerAngles;
		// A zero active rotation means no pose change; each frame the actor eases 30% of the
		// remaining angle toward the target.
		Vector3 to = (!m_IsActivated || m_ActiveRotation == Vector3.zero) ? m_ZeroRotation : m_ActiveRotation;
		roto.x = Mathf.LerpAngle(roto.x, to.x, 0.3f);
		roto.y = Mathf.LerpAngle(roto.y, to.y, 0.3f);
		roto.z = Mathf.LerpAngle(roto.z, to.z, 0.3f);
		transform.localEulerAngles = roto;
	}

	void Deactivate()
	{
		if (!isActiveAndEnabled)
		{
			return;
		}

		m_IsActivated = false;

		if (m_Controlled == null)
		{
			return;
		}

		switch (m_ActivationType)
		{
			case eActivationType.Switch:
				m_Controlled.SetActive(!m_Controlled.activeSelf);
				if (m_ControlledInverce != null)
				{
					m_ControlledInverce.SetActive(!m_ControlledInverce.activeSelf);
				}
				DoTheWork();
				break;
			case eActivationType.Hold2Activate:
				m_Controlled.SetActive(false);
				if (m_ControlledInverce != null)
				{
					m_ControlledInverce.SetActive(true);
				}

				break;
		}
	}

	public override void ToucheOff(InputMaster.ATouch aTouch)
	{
		m_IsTouched = false;
	}

	public override void ToucheOn(InputMaster.ATouch aTouch, Vector3 touchPos)
	{
		if (!isActiveAndEnabled)
		{
			return;
		}

		m_IsTouched = true;
		m_DeactivateTimeout = Mathf.Max(0.3f, m_MinActivationTime);

		// A touch while already active, or within m_CoolDownTime of the last activation, only
		// refreshes the touch flag and deactivation timeout.
		if (m_IsActivated || m_TimeOut > 0)
		{
			return;
		}

		m_TimeOut = m_CoolDownTime;

		m_IsActivated = true;

		if (m_Controlled == null)
		{
			DoTheWork();
			return;
		}

		switch (m_ActivationType)
		{
			case eActivationType.Switch:
				break;
			case eActivationType.Hold2Activate:
				m_Controlled.SetActive(true);
				if (m_ControlledInverce != null)
				{
					m_ControlledInverce.SetActive(false);
				}
				DoTheWork();
				break;
		}
	}

	private void DoTheWork()
	{
		if (m_AniTrigger != string.Empty && m_Animator != null)
		{
			m_Animator.SetTrigger(m_AniTrigger);
		}

		if (m_Once)
		{
			enabled = false;
		}
	}

}
