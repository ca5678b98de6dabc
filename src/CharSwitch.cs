/*
 * Swaps which of two characters is active and animates the swap. SWitch exchanges the primary and
 * secondary roles on MainCharacter and resets m_SwitchT, which Update advances to slide each
 * character to the other's spot along an arc. Before any of that, once the room index is above
 * zero, Update eases both characters onto their spots for m_LerpTime seconds.
 */
using UnityEngine;

public class CharSwitch : Singleton<CharSwitch>
{
	public Transform m_SecondaryActiveSpot;
	Vector3 m_SecondarySpot;

	int m_CurCharIdx;

	public CharSwitchContext[] m_Chars = new CharSwitchContext[2];
	int m_SecondaryCharIdx = 1;

	public float m_SwitchSpeed = 3;
	/// <summary>
	/// Counted down but never reset, so the settling phase runs once.
	/// </summary>
	float m_LerpTime = 1;

	/// <summary>
	/// Swap progress; the settling phase pins it at 1 so SWitch is accepted straight away.
	/// </summary>
	public float m_SwitchT = 0;

	BBEasing.EasingFunction m_EaseFunc;
	public BBEasing.EaseType m_Ease = BBEasing.EaseType.easeInBack;

	// Use this for initialization
	void Start () {

		if(m_Chars[0] == null)
		{
			enabled = false;
			return;
		}


		m_EaseFunc = BBEasing.GetEasingFunction(m_Ease);

		m_SecondarySpot = m_Chars[1].m_Animator.transform.position;

		m_CurCharIdx = 0;
		m_SecondaryCharIdx = 1;

		SetChar(0);
		SetCharSecondary(1);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Singleton<MainCharacter>.Instance.curRoomIdx == 0)
			return;

		if(Singleton<MainCharacter>.Instance.curRoomIdx > 0)
		{
			if((m_LerpTime -= Time.deltaTime) > 0)
			{
				m_SecondarySpot = m_SecondaryActiveSpot.position;

				// Each frame closes 25% of the remaining gap, e.g. 4 units becomes 3, then 2.25.
				m_Chars[m_CurCharIdx].m_Animator.transform.position = Vector3.Lerp(m_Chars[m_CurCharIdx].m_Animator.transform.position, m_Chars[m_CurCharIdx].m_PrimaryActiveSpot.position, 0.25f);
				m_Chars[m_SecondaryCharIdx].m_Animator.transform.position = Vector3.Lerp(m_Chars[m_SecondaryCharIdx].m_Animator.transform.position, m_SecondarySpot, 0.25f);

				m_SwitchT = 1;
				return;
			}
		}

		// With speed 3 the clamped value reaches 1 after about a third of a second; later frames
		// hold both characters at their end spots.
		m_SwitchT += Time.deltaTime * m_SwitchSpeed;
		float t = Mathf.Clamp01(m_SwitchT);

		t = m_EaseFunc(0, 1, t);
		// Zero at both ends of the swap and peaking mid-way, giving the hop height.
		float inverse = Mathf.Sin(t * Mathf.PI);

		m_Chars[m_CurCharIdx].m_Animator.transform.position = 
			Vector3.Lerp(m_SecondarySpot, m_Chars[m_CurCharIdx].m_PrimaryActiveSpot.position, t);
		m_Chars[m_SecondaryCharIdx].m_Animator.transform.position = 
			Vector3.Lerp(m_Chars[m_SecondaryCharIdx].m_PrimaryActiveSpot.position, m_SecondarySpot, t);
		
		// Offsets go by array slot, not role: character 0 hops 7 up and 1 back, and character 1
		// hops 2 up.
		m_Chars[0].m_Animator.transform.position += Vector3.back * inverse;
		m_Chars[0].m_Animator.transform.position += Vector3.up * inverse * 7.0f;
		
		m_Chars[1].m_Animator.transform.position += Vector3.up * inverse * 2.0f;
	}

	void SetChar(int charIdx)
	{
		// Set this character as active (primary animator)
		m_CurCharIdx = charIdx;
		m_Chars[charIdx].m_Animator.gameObject.SetActive(true);

		Singleton<MainCharacter>.Instance.m_Animator = m_Chars[charIdx].m_Animator;
		Singleton<MainCharacter>.Instance.m_Head = m_Chars[charIdx].m_Head;
		Singleton<MainCharacter>.Instance.m_Mouth = m_Chars[charIdx].m_Mouth;
		
		Singleton<MainCharacter>.Instance.soundComponent.SetUp(Singleton<MainCharacter>.Instance.m_Animator);

		Singleton<MainCharacter>.Instance.m_ToothComplete = m_Chars[charIdx].m_ToothComplete;
	}

	void SetCharSecondary(int charIdx)
	{
		// Set this character as non-active (secondary animator)
		m_SecondaryCharIdx = charIdx;
		Singleton<MainCharacter>.Instance.m_Secondary = m_Chars[charIdx].m_Animator;
		Singleton<MainCharacter>.Instance.m_ToothCompleteSecondary = m_Chars[charIdx].m_ToothComplete;
		
		m_Chars[charIdx].m_Animator.SetBool("OpenMouth", false);
		m_Chars[charIdx].m_Animator.SetBool("Chew", false);
		Singleton<MainCharacter>.Instance.EatForceStop();
	}


	// Public methods
	public void SWitch()
	{
		if(m_Chars[0] == null)
		{
			// Only one characters
			return;
		}

		// Below 0.5 a swap is still playing, so the request is dropped.
		if(m_SwitchT < 0.5f)
		{
			return;
		}

		m_SwitchT = 0;

		// Runs before SetChar overwrites m_CurCharIdx: current 0 becomes secondary, then (0+1)%2 =
		// 1 becomes current.
		SetCharSecondary(m_CurCharIdx);
		SetChar((m_CurCharIdx + 1) % 2);
	}
}
