/*
 * Draws a sphere of radius one at this object's position in m_Color, as an editor gizmo.
 */
using UnityEngine;

public class DummyGizmo : MonoBehaviour
{
    public Color m_Color = Color.blue;

    private void OnDrawGizmos()
    {
        Gizmos.color = m_Color;
        Gizmos.DrawSphere(transform.position, 1.0f);
    }
}
