using UnityEngine;

/// <summary>
/// Holds whether the player performs (See) and whether collision sounds are muted for the notes (midiMode).
/// </summary>
public class MidiSing : MonoBehaviour
{
    public bool See;
    public bool midiMode;
}
