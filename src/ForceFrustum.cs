using UnityEngine;

public class ForceFrustum : MonoBehaviour {
	
	private MeshFilter[]	m_Meshs;
	private Camera			m_Camera;
	
	private bool			m_IsDone;
	
	// Use this for initialization
	void Start () {
		m_Meshs = GetComponentsInChildren<MeshFilter>();
		foreach (MeshFilter mesh in m_Meshs) {
			doMesh(mesh);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Inflates mesh bounds to 500 units so the mesh is not frustum-culled.
	/// </summary>
	void doMesh(MeshFilter mesh) {
		mesh.mesh.bounds = new Bounds(mesh.mesh.bounds.center, Vector3.one*500);
	}
}
