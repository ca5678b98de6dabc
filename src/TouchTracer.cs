/*
 * Sends each touch to the Touchable it began on. Every frame it reads InputMaster's touches and
 * passes each one to m_Deligates. On Began it casts a ray from the main camera against layer 8,
 * calls ToucheOn on the Touchable it hits and stores that object by finger id. Later Moved, Ended
 * and Canceled phases for that finger go to the same object, and Ended or Canceled removes the
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchTracer : Singleton<TouchTracer>
{
	public delegate void ToucheEvent(InputMaster.ATouch aTouch);
	public ToucheEvent m_Deligates;

	/// <summary>
	/// Maps a finger id (-1 for the mouse) to the Touchable holding that touch; it is created in
	/// Start, which is why TouchableRemoved checks for null.
	/// </summary>
	Dictionary<int, Touchable> m_Listeners;
	/// <summary>
	/// Keeps the last hit point even when a later ray misses.
	/// </summary>
	static Vector3 s_LastHitPoint;

	void Start()
	{
		m_Listeners = new Dictionary<int, Touchable>();
	}

	public void TouchableRemoved(Touchable aObj)
	{
		if (m_Listeners == null)
		    return;
		foreach (KeyValuePair<int, Touchable> entry in m_Listeners)
		{
			if (aObj == entry.Value)
			{
				m_Listeners.Remove(entry.Key);
				// Returns right after Remove, because changing the dictionary while a foreach runs
				// over it throws on the next step.
				return;
			}
		}
	}

	void Update()
	{
		for (int i = 0; i < Singleton<InputMaster>.Instance.GetTouchesCount (); i++)
		{
			InputMaster.ATouch aTouch = Singleton<InputMaster>.Instance.GetTouch(i);

			if (m_Deligates != null)
				m_Deligates(aTouch);

			switch(aTouch.phase)
			{
			case TouchPhase.Began:
				// A touch that begins over UI is skipped; the other touches this frame are still routed.
				if (InputMaster.IsOverUI(aTouch))
					continue;
			
				// A finger that already has a listener is not given a new target.
				if (m_Listeners.ContainsKey(aTouch.fingerID))
					continue;

				Transform hittedObj = TraceTouchRay(aTouch.position);
				if (hittedObj)
				{
					Touchable receiver = hittedObj.GetComponent(typeof(Touchable)) as Touchable;
					if (receiver != null)
					{
						// The TraceTouchRay call just above has set lastHitPoint.
						receiver.ToucheOn(aTouch, lastHitPoint);
						m_Listeners[aTouch.fingerID] = receiver;
					}
				}
				break;
			
			case TouchPhase.Canceled:
			case TouchPhase.Ended:
				if (m_Listeners.ContainsKey(aTouch.fingerID))
				{
					m_Listeners[aTouch.fingerID].ToucheOff(aTouch);
					m_Listeners.Remove(aTouch.fingerID);
				}
				break;
			case TouchPhase.Moved:
				if (m_Listeners.ContainsKey(aTouch.fingerID))
				{
					m_Listeners[aTouch.fingerID].ToucheMove(aTouch);
				}
				break;
			}
		}
	
	}

	public static Vector3 lastHitPoint
	{
		get { return s_LastHitPoint; }
	}
	
	public static Transform TraceTouchRay(Vector3 screenPosition)
	{
		Ray scrRay = Camera.main.ScreenPointToRay (screenPosition);
		
		RaycastHit hitInfo;
		
		// Only layer 8 is hit, at unlimited distance.
		int mask = (1 << 8);
		if (Physics.Raycast(scrRay, out hitInfo, float.PositiveInfinity, mask))
		{
			s_LastHitPoint = hitInfo.point;
			return hitInfo.transform;
		}
		
		return null;
	}
}
