using UnityEngine;

public class MainCharacterStats : Singleton<MainCharacterStats> {
	public bool	m_ToothBrushed;
	public bool	m_ToothBrushComplete;

	public bool m_ToothWashed;

	public bool m_Spanged;

	public bool m_WasherDone;

    public int	m_EatCount;

    public int	m_PackCount;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Counts as washed whenever no brush spots remain, recomputed every frame.
		m_ToothWashed = MainCharacter.Instance.brushSpotCount < 1;
	}
}
