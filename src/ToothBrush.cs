using UnityEngine;

/// <summary>
/// Brushes while DragRecieverMouth reports it in the mouth; m_BrushTime seconds in all complete it.
/// </summary>
public class ToothBrush : MonoBehaviour {

	public float m_BrushTime = 2f;

	float m_BrushedT;
	bool m_IsBrushing;

	void Update () {
		if ( !m_IsBrushing ) return;

		m_BrushedT += Time.deltaTime;
		if ( m_BrushedT >= m_BrushTime )
			Singleton<MainCharacterStats>.Instance.m_ToothBrushComplete = true;
	}

	public void StartBrush() {
		m_IsBrushing = true;
		Singleton<MainCharacter>.Instance.OpenMouth( true );
		Singleton<MainCharacterStats>.Instance.m_ToothBrushed = true;
	}

	public void StopBrush() {
		m_IsBrushing = false;
		Singleton<MainCharacter>.Instance.OpenMouth( false );
	}
}
