/*
 * Keeps two characters gliding toward their spots and swaps which one is active. Each frame both
 * move 10% of the way to their target, which starts as their own start position and follows the
 * active-spot transforms once the room index is above zero. SWitch swaps the roles, so the two
 * cross over.
 */
using UnityEngine;

public class CharSwitchLERP : Singleton<CharSwitchLERP>
{
	public Transform m_PrimaryActiveSpot;
	public Transform m_SecondaryActiveSpot;

	Vector3 m_PrimarySpot;
	Vector3 m_SecondarySpot;

	int m_CurCharIdx;

	public CharSwitchContext[] m_Chars = new CharSwitchContext[2];
	int m_SecondaryCharIdx = 1;

	// Use this for initialization
	void Start () {

		if(m_Chars[0] == null)
		{
			enabled = false;
			return;
		}

		m_PrimarySpot = m_Chars[0].m_Animator.transform.position;
		m_SecondarySpot = m_Chars[1].m_Animator.transform.position;
		
		m_CurCharIdx = 0;
		m_SecondaryCharIdx = 1;
		
		SetChar(0);
		SetCharSecondary(1);
	}

	// Update is called once per frame
	void Update () {
	
		if(Singleton<MainCharacter>.Instance.curRoomIdx > 0)
		{
			m_PrimarySpot = m_PrimaryActiveSpot.position;
			m_SecondarySpot = m_SecondaryActiveSpot.position;
		}

		// The remaining gap is multiplied by 0.9 each frame, e.g. after 10 frames about 35% is
		// left, so the speed depends on frame rate.
		m_Chars[m_CurCharIdx].m_Animator.transform.position = Vector3.Lerp(m_Chars[m_CurCharIdx].m_Animator.transform.position, m_PrimarySpot, 0.1f);
		m_Chars[m_SecondaryCharIdx].m_Animator.transform.position = Vector3.Lerp(m_Chars[m_SecondaryCharIdx].m_Animator.transform.position, m_SecondarySpot, 0.1f);
	}

	void SetChar(int charIdx)
	{
		// Set this character as active (primary animator)
		m_CurCharIdx = charIdx;
		m_Chars[charIdx].m_Animator.gameObject.SetActive(true);

		Singleton<MainCharacter>.Instance.m_Animator = m_Chars[charIdx].m_Animator;
		Singleton<MainCharacter>.Instance.m_Head = m_Chars[charIdx].m_Head;
	}

	void SetCharSecondary(int charIdx)
	{
		// Set this character as non-active (secondary animator)
		m_SecondaryCharIdx = charIdx;
	}

	
	// Public methods
	public void SWitch()
	{
		if(m_Chars[0] == null)
		{
			// Only one characters
			return;
		}

		// There is no progress check here, so a swap can reverse one still under way.
		SetCharSecondary(m_CurCharIdx);
		SetChar((m_CurCharIdx + 1) % 2);
	}
}
