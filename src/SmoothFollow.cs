using UnityEngine;

/// <summary>
/// The camera's follow script.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
}
