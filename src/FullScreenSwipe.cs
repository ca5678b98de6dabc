/*
 * Turns InputMaster's touches into a per-frame swipe: the delta of the first moving touch that is
 * not over UI. hasSwipe is true only when exactly one touch or mouse press is active.
 */
using UnityEngine;

public class FullScreenSwipe : Singleton<FullScreenSwipe> {
	Vector2 m_SwipeValue;
	bool m_IsTouched;

	void Start()
	{
	}

	void Update()
	{
		// With a mouse, the count is 1 on the press, hold and release frames of the left button.
		m_IsTouched = Singleton<InputMaster>.Instance.GetTouchesCount() == 1;
		// Cleared at the start of each frame so that no stale delta carries over.
		m_SwipeValue.Set(0, 0);
		for (int i = 0; i < Singleton<InputMaster>.Instance.GetTouchesCount(); i++) {
			InputMaster.ATouch touch = Singleton<InputMaster>.Instance.GetTouch(i);

			if (touch.phase == TouchPhase.Moved && InputMaster.IsOverUI(touch) == false)
			{
				// Only a move over non-UI this frame counts; otherwise swipe is zero.
				m_SwipeValue = touch.deltaPosition;
				break;
			}
		}
	}

	public Vector2 swipe {
		get { return m_SwipeValue; }
	}

	public bool hasSwipe {
		get { return m_IsTouched;}
	}
}
