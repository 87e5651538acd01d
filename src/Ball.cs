using UnityEngine;

/// <summary>
/// A ball on the table; its tag, "WhiteBall" or "Ball1" to "Ball15", names it.
/// </summary>
public class Ball : MonoBehaviour
{
}
