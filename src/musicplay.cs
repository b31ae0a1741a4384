/*
 * Plays this object's AudioSource on each collision, unless the midiMode flag, copied once at
 * Start from midiSing's MidiSing component, is set.
 */
using UnityEngine;

public class musicplay : MonoBehaviour
{
    public bool midiMode;
    public GameObject midiSing;
    void Start()
    {
        if (midiSing.GetComponent<MidiSing>().midiMode)
        {
            this.midiMode = true;
        }
        else
        {
            this.midiMode = false;
        }
    }
    void Update()
    {

    }
    private void OnCollisionEnter(Collision collision)
    {
        if (!this.midiMode)
        {
            this.GetComponent<AudioSource>().Play();
        }
    }
}
