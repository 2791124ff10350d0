using UnityEngine;

/// <summary>
/// Switched on while a soldier walks and off when it stands; it has no members of its own.
/// </summary>
public class AnimTriggers : MonoBehaviour {
}
