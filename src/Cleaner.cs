using UnityEngine;

/// <summary>
/// Marks a tool that starts a Washable spot fading when it touches the spot.
/// </summary>
public class Cleaner : MonoBehaviour {
}
