using UnityEngine;

/// <summary>
/// Marks the sponge, which DragRecieverHead looks for on the collider that touches the head.
/// </summary>
public class JoyBrush : MonoBehaviour {
}
