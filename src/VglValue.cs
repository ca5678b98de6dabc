using UnityEngine;

/// <summary>
/// A value that moves eased between two ends and rests at each, with random variance in both times.
/// </summary>
public class VglValue {

	BBEasing.EasingFunction m_Ease;
	float m_From, m_To;
	float m_MoveTime, m_MoveTimeVariance;
	float m_RestTime, m_RestTimeVariance;

	float m_Current;
	float m_T;
	float m_PhaseTime;
	bool m_IsMoving;

	public float current {
		get { return m_Current; }
	}

	public VglValue( BBEasing.EasingFunction ease, float from, float to, float moveTime, float moveTimeVariance, float restTime, float restTimeVariance ) {
		m_Ease = ease;
		m_From = from;
		m_To = to;
		m_MoveTime = moveTime;
		m_MoveTimeVariance = moveTimeVariance;
		m_RestTime = restTime;
		m_RestTimeVariance = restTimeVariance;
		m_Current = from;
		StartPhase( true );
	}

	void StartPhase( bool move ) {
		m_IsMoving = move;
		m_T = 0f;
		m_PhaseTime = move ? m_MoveTime + Random.Range( -m_MoveTimeVariance, m_MoveTimeVariance ) : m_RestTime + Random.Range( -m_RestTimeVariance, m_RestTimeVariance );
	}

	public void Update() {
		m_T += Time.deltaTime;
		if ( !m_IsMoving ) {
			if ( m_T >= m_PhaseTime ) StartPhase( true );
			return;
		}
		m_Current = m_Ease( m_From, m_To, Mathf.Min( 1f, m_T / m_PhaseTime ) );
		if ( m_T >= m_PhaseTime ) {
			// Arrived: the next move goes back the other way.
			m_Current = m_To;
			m_To = m_From;
			m_From = m_Current;
			StartPhase( false );
		}
	}
}
