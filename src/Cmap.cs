using UnityEngine;

/// <summary>
/// Marks the team select map; nothing is called on it.
/// </summary>
public class Cmap : MonoBehaviour {
}
