/*
 * Presents touch and mouse input to other scripts as one ATouch form. Update records the mouse
 * movement since the last frame, which GetTouch then uses as the mouse delta. Update also works
 * out pinch distance and rotation from the first two touches, and Escape loads MenuHouse from any
 * other scene. The Remote methods report button presses only on the frame they happen.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class InputMaster : Singleton<InputMaster> {

	// inner
	public struct ATouch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int fingerID;

		public void SetUp(Touch srcTouch)
		{
			position = srcTouch.position;
			deltaPosition = srcTouch.deltaPosition;
			phase = srcTouch.phase;
			fingerID = srcTouch.fingerId;
		}
	}

	// attr
	bool m_IsTouchScreen;

	Vector2 m_MouseDelta;
	Vector2 m_LastMousePos;


	float m_PinchValue;
	float m_PinchDelta;
	float m_PinchDeltaAngle;

	void Awake () { 
		// Keeps this object alive through scene loads, such as the MenuHouse load that Escape
		// triggers.
		DontDestroyOnLoad (Singleton<InputMaster>.Instance.gameObject); 
	}

	// ------- INIT SUPERFLUOUS STUFF
	void Start()
	{
		// Only iPhone and Android players read Input touches; every other platform falls back to
		// the left mouse button.
		m_IsTouchScreen = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
		m_MouseDelta.Set(0, 0);
		m_LastMousePos = Input.mousePosition;

		m_PinchValue = 0;
		m_PinchDelta = 0;
		m_PinchDeltaAngle = 0;
	}

	void Update()
	{
		if (Input.mousePresent)
		{
			// A pixel delta since the previous Update; moving the mouse from (100,50) to (110,40)
			// gives (10,-10).
			m_MouseDelta = Input.mousePosition;
			m_MouseDelta -= m_LastMousePos;
			m_LastMousePos = Input.mousePosition;
		}

		UpdateGesturePinch();

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (SceneManager.GetActiveScene().name.Equals("MenuHouse") == false)
				SceneManager.LoadScene("MenuHouse");
		}
	}

	void UpdateGesturePinch()
	{
		// GetTouchesCount returns at most 1 without a touch screen, so pinch values stay zero on
		// mouse platforms.
		if (GetTouchesCount() >= 2)
		{
			Vector2 touch0Pos = Input.GetTouch(0).position;
			Vector2 touch1Pos = Input.GetTouch(1).position;

			// Last frame's positions are rebuilt by subtracting this frame's delta from each
			// touch.
			Vector2 prevTouch0Pos = Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition;
			Vector2 prevTouch1Pos = Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition;

			Vector2 newVector = touch0Pos - touch1Pos;
			Vector2 oldVector = prevTouch0Pos - prevTouch1Pos;

			// Positive when the fingers spread; a distance growing from 100 to 110 gives 10.
			float magnDelta = newVector.magnitude - oldVector.magnitude;
			m_PinchDeltaAngle = Vector2.Angle(oldVector, newVector);
			// Vector2.Angle gives unsigned degrees, so a negative Utils2D.Cross result turns it
			// into a signed rotation.
			if (Utils2D.Cross(oldVector, newVector) < 0)
				m_PinchDeltaAngle = -m_PinchDeltaAngle;
			if (m_PinchDeltaAngle != 0)
			{
				Debug.Log("pinchD " + m_PinchDeltaAngle);
				Debug.Log(">>> " + oldVector + " " + newVector);
			}

			m_PinchDelta = magnDelta;
			// m_PinchValue builds up over the whole gesture and resets once fewer than two touches
			// remain.
			m_PinchValue += m_PinchDelta;
		}
		else
		{
			m_PinchValue = 0;
			m_PinchDelta = 0;
			m_PinchDeltaAngle = 0;
		}
	}

	public static bool IsOverUI(ATouch aTouch)
	{
		// Needs an active EventSystem; the mouse ATouch passes id -1, which Unity treats as the
		// left mouse pointer.
		if (EventSystem.current.IsPointerOverGameObject(aTouch.fingerID))
			return true;
		return false;
	}

	//---------------- JOYSTICK PUBLIC GETTERS
	public float GetPinch()
	{
		return m_PinchDelta;
	}

	public float GetPinchDeltaAngle()
	{
		return m_PinchDeltaAngle;
	}

	public int GetTouchesCount()
	{
		if (m_IsTouchScreen == true)
			return Input.touchCount;
		else
			return ((Input.GetMouseButtonDown(0) || Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)) == true ? 1 : 0);
		
	}

	public ATouch GetTouch(int touchIdx)
	{
		int touchesCount = GetTouchesCount();
		touchIdx = Mathf.Min(touchIdx, touchesCount);

		ATouch aTouch = new ATouch();

		if (m_IsTouchScreen == true)
		{
			Touch touch = Input.GetTouch (touchIdx);
			aTouch.SetUp(touch);
		}
		else
		{
			// All mouse touches share id -1, so TouchTracer keys every mouse press to one
			// listener.
			aTouch.fingerID = -1;
			aTouch.position = Input.mousePosition;
			aTouch.deltaPosition = m_MouseDelta;

			// Down is checked before Up, so a press and release in the same frame reports Began; a
			// held button with no movement is Stationary.
			if (Input.GetMouseButtonDown(0))
				aTouch.phase = TouchPhase.Began;
			else if (Input.GetMouseButtonUp(0))
				aTouch.phase = TouchPhase.Ended;
			else if (Input.GetMouseButton(0) && m_MouseDelta.magnitude > 0)
				aTouch.phase = TouchPhase.Moved;
			else
				aTouch.phase = TouchPhase.Stationary;
		}
		return aTouch;
	}

	public Vector3 GetTotalDeltaPosition()
	{
		// Adds the deltas of all touches; two fingers each moving (5,0) give (10,0), returned with
		// z of zero.
		Vector2 deltaPos = Vector3.zero;
		for (int i = 0; i < GetTouchesCount(); i++)
			deltaPos += GetTouch(i).deltaPosition;
		return deltaPos;
	}

	public bool RemoteClick()
	{
		// "Jump" and "Pause" must be defined in Unity's Input Manager, or GetButtonDown throws.
		return (Input.GetKeyDown(KeyCode.JoystickButton14) || Input.GetButtonDown("Jump"));
	}

	public bool RemotePlay()
	{
		return Input.GetKeyDown(KeyCode.JoystickButton15);
	}

	public bool RemoteMenu()
	{
		return (Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetButtonDown("Pause")) ;
	}

}
