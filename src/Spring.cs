/*
 * Simulates a damped spring that pulls a float value toward a target, stepped once per call to
 * Update. Each step clamps how far the value may lag, adds a pull proportional to the distance,
 * adds any timed extra force, removes a fraction of velocity as friction, clamps the velocity and
 * then moves the value. A non-positive m_DeltaCap or m_VelLimit turns that clamp off.
 */
using UnityEngine;

public class Spring {
	public float m_SpringScale = 20;
	public float m_FrictionScale = 0.2f;
	
	protected float m_TargetValue;
	protected float m_Value;
	protected float m_Vel;

	protected float m_VelLimit;

	protected float m_DeltaCap;

	protected float m_ExtraForce;
	protected float m_ExtraForceTime;

	int m_IsStaticCounter;
	bool m_IsStatic;

	/// <summary>
	/// The spring counts as static once its speed stays below 0.005 for more than 5 consecutive
	/// Updates, meaning on the sixth.
	/// </summary>
	static float s_StaticVelTrh = 0.005f;
	static int s_StaticCountTrh = 5;
	
	void Start ()
	{
		m_TargetValue = 0;
		m_Value = 0;
		m_Vel = 0;

		m_VelLimit = -1;
		
		m_SpringScale = 20;
		m_FrictionScale = 0.31f;
		m_ExtraForce = 0;
		m_ExtraForceTime = 0;

		m_IsStatic = true;
		m_IsStaticCounter = 0;

		m_DeltaCap = -1;
	}

	public void ApplyDVel(float value)
	{
		m_Vel += value;
	}

	public void SetTarget(float value)
	{
		m_TargetValue = value;
	}

	public void SetValue(float value)
	{
		m_Value = value;
	}
	
	public void SetSpeed(float value)
	{
		m_Vel = value;
	}

	public float GetValue()
	{
		return m_Value;
	}

	public float GetTargetValue()
	{
		return m_TargetValue;
	}
	
	public float GetSpeed()
	{
		return m_Vel;
	}
	
	public void ApplyForce(float forceValue, float applyTime)
	{
		m_ExtraForce = forceValue;
		m_ExtraForceTime = applyTime;
	}

	public bool Update()
	{
		float delta = m_TargetValue - m_Value;
		
		if (m_DeltaCap > 0.0f)
		{
			if (delta > m_DeltaCap)
			{
				// With target 10, value 0 and cap 3, the value jumps to 7 and any velocity
				// pointing away from the target drops to 20%.
				m_Value = m_TargetValue - m_DeltaCap;
				delta = m_DeltaCap;
				if (m_Vel < 0)
					m_Vel *= 0.2f;
			}
			else if (delta < -m_DeltaCap)
			{
				m_Value = m_TargetValue + m_DeltaCap;
				delta = -m_DeltaCap;
				if (m_Vel > 0)
					m_Vel *= 0.2f;
			}
		}

		float dVel = delta * m_SpringScale;

		// The time step is capped at 0.05 seconds so that a long frame cannot overshoot the
		// target.
		float dTime = Mathf.Min(Time.deltaTime, 0.05f);
		
		if (m_ExtraForceTime > 0)
		{
			// ApplyForce replaces any earlier force, and the force is added on each step until
			// applyTime runs out.
			m_ExtraForceTime -= dTime;
			dVel += m_ExtraForce;
		}

		// A fixed fraction is removed on each call, not scaled by dTime; with 0.2, a velocity of
		// 10 becomes 8.
		m_Vel -= m_Vel * m_FrictionScale;

		// With target 1 and value 0 the pull is 20, so a step of 0.02 seconds adds 0.4 to
		// velocity.
		m_Vel += dVel * dTime;

		if (m_VelLimit > 0)
			m_Vel = Mathf.Clamp(m_Vel, -m_VelLimit, m_VelLimit);
		
		if (m_Vel > -s_StaticVelTrh && m_Vel < s_StaticVelTrh)
			m_IsStaticCounter++;
		else
			m_IsStaticCounter = 0;

		m_IsStatic = m_IsStaticCounter > s_StaticCountTrh;
		
		// The value moves with the velocity just updated; the method returns true in every case.
		m_Value += m_Vel * dTime;
		return true;
	}

	public bool IsOver()
	{
		// The spring counts as settled within 0.1 of the target at a speed below 1.
		return Mathf.Abs(m_TargetValue - m_Value) < 0.1f && Mathf.Abs(m_Vel) < 1;
	}
	
	public void Reset(float value = 0)
	{
		m_TargetValue = value;
		m_Value = m_TargetValue;
		// Zeroes velocity but leaves any extra force still applying.
		m_Vel = 0;
		
		m_IsStatic = true;
		m_IsStaticCounter = 0;
	}
}
