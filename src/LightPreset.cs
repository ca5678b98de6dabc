using UnityEngine;

public class LightPreset : MonoBehaviour
{
	public Color m_Directional = Color.cyan;
	[Range(0, 8)]
	public float m_DirIntensity = 1;

	public Color m_Ambient = Color.grey;
	[Range(0, 8)]
	public float m_AmbiIntensity = 1;

	public Color m_CameraBgd = Color.gray;

	void OnEnable()
	{
		// Enabling a preset makes it the lighting target, so LightMaster.Instance must already be
		// available.
		LightMaster.Instance.Apply(this);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
