using UnityEngine;

/// <summary>
/// Climb's leftTap and rightTap fields name it; nothing calls a member of it.
/// </summary>
public class TapMotion : MonoBehaviour 
{
}
