using UnityEngine;

/// <summary>
/// Marks the ball; the game only switches it off or removes it.
/// </summary>
public class CuiBall : MonoBehaviour {
}
