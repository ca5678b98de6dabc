/*
 * Calls BrushSpot(true) on the main character when it starts and BrushSpot(false) when destroyed.
 * Touching a Cleaner or calling StartFade fades its sprite out over m_FadeTime seconds and then
 * destroys it.
 */
using UnityEngine;

public class Washable : MonoBehaviour {
	public  float		m_FadeTime = 1;

	private float		m_FadeValue = 1f;
	private float		m_FadeStep = -1f;

	public bool isFade { get { return m_FadeStep > 0f;}}

	// Use this for initialization
	void Start () {
		Singleton<MainCharacter>.Instance.BrushSpot(true);
	}
	
	void OnDestroy () 
	{
		if(Singleton<MainCharacter>.isExisting)
			Singleton<MainCharacter>.Instance.BrushSpot(false);
	}

	// Update is called once per frame
	void Update () {
		if(!isFade)
			return;

		m_FadeValue -= m_FadeStep * Time.deltaTime;
		if(m_FadeValue <= 0f)
		{
			Destroy(gameObject);
			return;
		}

		SpriteRenderer comp = GetComponentInChildren<SpriteRenderer>();
		Color col = comp.color;
		col.a = m_FadeValue;
		comp.color = col;
	}

	void OnTriggerEnter(Collider collider)
	{
		Cleaner cleaner = (Cleaner)collider.gameObject.GetComponent(typeof(Cleaner));
		if(cleaner != null)
		{
			StartFade();
		}
	}

	public void StartFade()
	{
		// e.g. m_FadeTime 0.5 gives a step of 2, so alpha falls from 1 to 0 in half a second; a
		// zero fade time gives an infinite step, and the object is destroyed on the next frame.
		m_FadeStep = 1f / m_FadeTime;
	}

}
