/*
 * Glass that, while dragged, tilts into a pouring pose and shows the water flow when it sits above
 * the character's mouth. Drag start and end install and remove UpdateDrag as the per-frame step,
 * so the glass does nothing between drags, and ending a drag always stops pouring.
 */
using UnityEngine;

public class WaterGlass : MonoBehaviour {
	private delegate void MyUpdate();

	public float        m_ActiveXOffset = -5f;
	public Vector3      m_ActiveRotation =  new Vector3(0f, 0f, -105f);
	public float        m_DragSmooth = 0.3f;
	public Transform    m_WaterFlow;

	private Vector3     m_Roto = Vector3.zero;
	private bool        m_IsActivated;
	private MyUpdate    m_MyUpdate;

	// Use this for initialization
	void Start () {
		m_WaterFlow.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(m_MyUpdate != null)
			m_MyUpdate();
	}

	void UpdateDrag()
	{
		// The glass position in the mouth's local space: y above 0 means above the mouth, and x
		// measures the sideways distance.
		Vector3 glassInMouth = Singleton<MainCharacter>.Instance.Mouth().InverseTransformPoint(transform.position);

		if(m_IsActivated)
		{
			UpdateActivated();

			// Once pouring, the sideways window widens from 2 to 3 units, so small movements near
			// the edge do not flicker the flow on and off.
			bool activation_valid = glassInMouth.y > 0f && Mathf.Abs(glassInMouth.x) < 3f;
			if(activation_valid)
			{
				Vector3 pos = transform.position; 
					pos.x += m_ActiveXOffset;
				transform.position = pos;
			}
			else
			{
				Activate(false);
			}
		}
		else
		{
			UpdateDeActivated();

			bool activation_valid = glassInMouth.y > 0f && Mathf.Abs(glassInMouth.x) < 2f;
			if(activation_valid)
				Activate(true);
		}

	}

	void UpdateDeActivated()
	{
		m_Roto = Vector3.Lerp(m_Roto, Vector3.zero, m_DragSmooth);
		transform.localEulerAngles = m_Roto;
	}

	void UpdateActivated()
	{
		m_Roto = Vector3.Lerp(m_Roto, m_ActiveRotation, m_DragSmooth);
		transform.localEulerAngles = m_Roto;
	}

	void Activate(bool active)
	{
		// Acts only on a change, so the flow object is toggled once per transition.
		if(m_IsActivated == active)
			return;

		m_IsActivated = active;
		m_WaterFlow.gameObject.SetActive(m_IsActivated);
	}


	public void DragActorDragStart()
	{
		m_MyUpdate = UpdateDrag;
	}

	public void DragActorDragEnd()
	{
		m_MyUpdate = null;
		Activate(false);
	}
}
