using UnityEngine;

/// <summary>
/// Holds the level's cubes that getDesktopIcon hands over.
/// </summary>
public class Mouse : MonoBehaviour
{
    public GameObject[] AllObject;
}
