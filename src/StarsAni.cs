using UnityEngine;

public class StarsAni : MonoBehaviour {
	
	public float	m_AnimatedA;
	public SpriteRenderer[]	m_Sprites;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the animated alpha onto every sprite, keeping each colour.
		for (int i=0; i<m_Sprites.Length; i++) {
			Color c = m_Sprites[i].color;
			c.a = m_AnimatedA;
			m_Sprites[i].color = c;
		}
	}
}
