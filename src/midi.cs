/*
 * Spawns pooled arrow objects from the notes of a MIDI file and launches each one toward a height
 * chosen by its note name. Update loads the notes while Open is set, then advances a tempo-scaled
 * timer. play spawns every note whose start time the timer has passed, in array order, so the
 * notes are expected sorted by StartTime. When the notes run out, or close is set after playback
 * began, the timer and index reset and Open is raised, so the file is reloaded and played again.
 */
using System;
using UnityEngine;

public class midi : MonoBehaviour
{

    /// <summary>
    /// Runs before the first Update, so oriarrow and NoteNumber reach the pool's Preload before
    /// play asks it for arrows.
    /// </summary>
    private void Start()
    {
        ObjectPool.me.Preload(oriarrow, NoteNumber);
    }
    public MidiSong[] MIDISongs;

    public int nowMidiNote;

    public bool midiPlayStart;

    public string _path;

    public MidiNote[] MidiNotes;

    /// <summary>
    /// Null means no file is loaded. Update treats null as the cue to reset or reload, and pressing
    /// M sets it to null.
    /// </summary>
    public MidiFileInspector _midi;

    public int _midiIndex;

    /// <summary>
    /// Playback clock in note time. It advances by deltaTime times the current note's Tempo, not by
    /// plain seconds, and is compared against StartTime.
    /// </summary>
    private float _timer = 0;

    public float arrivetime = 3f;

    /// <summary>
    /// Index of the next note to spawn. It survives a null _midi unless Update resets it, so a
    /// reload can resume where it stopped.
    /// </summary>
    public int _noteIndex;

    public Transform father;
    public GameObject oriarrow;
    private GameObject arrow;
    /// <summary>
    /// Vertical offset added to father's height for the current note. A note name not in the table
    /// leaves the previous note's value in place.
    /// </summary>
    public float upordown;

    /// <summary>
    /// Its parent's name is the file name read from the desktop. While it has no parent, Update
    /// waits.
    /// </summary>
    public GameObject Ori;
    /// <summary>
    /// Builds _path from the desktop folder and the name of Ori's parent object, and loads that file's notes.
    /// </summary>
    void Find()
    {
        // Requires Ori to have a parent, which Update checks before calling this. Example: a
        // parent named song.mid gives desktop + "/song.mid".
        string desktop = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);

        _path = desktop + "/" + Ori.transform.parent.gameObject.name;
        _midi = new MidiFileInspector(_path);
        // Replacing MidiNotes leaves _noteIndex and _timer untouched, so a reload continues from
        // the current position.
        MidiNotes = _midi.GetNotes();


    }
    void Update()
    {
        // If Ori has no parent, the whole frame is skipped, including the M key check. Open stays
        // set, so the load is retried next frame.
        if (Open)
        {
            if (Ori.transform.parent == null)
            {
                return;
            }
            Find();
            Open = false;

        }
        if (_midi != null && MidiNotes.Length != 0 && _noteIndex < MidiNotes.Length)
        {
            // Example: a Tempo of 2 and a 0.02 s frame add 0.04. The tempo read is that of the
            // next unplayed note.
            _timer += Time.deltaTime * (float)MidiNotes[_noteIndex].Tempo;
            play();
        }
        else
        {
            // Raising Open here makes the next frame reload the file.
            Open = true;
            // && binds tighter than ||, so this resets when close is set after the timer has
            // started, or when every note has been spawned. Finishing therefore restarts the song
            // from its first note on the reload.
            if (_timer != 0 && close || _noteIndex >= MidiNotes.Length)
            {
                _midi = null;
                _timer = 0;
                _noteIndex = 0;
                close = false;
            }
        }

        // Dropping _midi sends the next frame into the else branch. Unless close is set or the
        // song is finished, the index and timer are kept, and the reload two frames later
        // continues from there.
        if (_midi != null && Input.GetKeyDown(KeyCode.M))
        {
            _midi = null;
        }
    }

    /// <summary>
    /// Load request flag: Update reads the file while it is set and clears it after a load.
    /// </summary>
    public bool Open;

    public int NoteNumber;

    /// <summary>
    /// Stop request, honoured only once _timer is non-zero and cleared when the reset runs.
    /// </summary>
    public bool close;
    void play()
    {
        // Spawns every note whose StartTime the timer has passed, so a long frame can release
        // several arrows at once.
        while (_noteIndex < MidiNotes.Length && MidiNotes[_noteIndex].StartTime < _timer)
        {
            arrow = ObjectPool.me.GetObject(oriarrow, transform.position, transform.rotation);
            arrow.transform.position = transform.position;

            // Each semitone moves the target 0.5 up, from -21.75 at A1 to 21.75 at C9. E5 and F5
            // sit at -0.25 and 0.25, on either side of father's height.
            switch (MidiNotes[_noteIndex].Note)
            {
                case "A1":
                    upordown = -21.75f;
                    break;
                case "A#1":
                    upordown = -21.25f;
                    break;
                case "B1":
                    upordown = -20.75f;
                    break;
                case "C2":
                    upordown = -20.25f;
                    break;
                case "C#2":
                    upordown = -19.75f;
                    break;
                case "D2":
                    upordown = -19.25f;
                    break;
                case "D#2":
                    upordown = -18.75f;
                    break;
                case "E2":
                    upordown = -18.25f;
                    break;
                case "F2":
                    upordown = -17.75f;
                    break;
                case "F#2":
                    upordown = -17.25f;
                    break;
                case "G2":
                    upordown = -16.75f;
                    break;
                case "G#2":
                    upordown = -16.25f;
                    break;
                case "A2":
                    upordown = -15.75f;
                    break;
                case "A#2":
                    upordown = -15.25f;
                    break;
                case "B2":
                    upordown = -14.75f;
                    break;
                case "C3":
                    upordown = -14.25f;
                    break;
                case "C#3":
                    upordown = -13.75f;
                    break;
                case "D3":
                    upordown = -13.25f;
                    break;
                case "D#3":
                    upordown = -12.75f;
                    break;
                case "E3":
                    upordown = -12.25f;
                    break;
                case "F3":
                    upordown = -11.75f;
                    break;
                case "F#3":
                    upordown = -11.25f;
                    break;
                case "G3":
                    upordown = -10.75f;
                    break;
                case "G#3":
                    upordown = -10.25f;
                    break;
                case "A3":
                    upordown = -9.75f;
                    break;
                case "A#3":
                    upordown = -9.25f;
                    break;
                case "B3":
                    upordown = -8.75f;
                    break;
                case "C4":
                    upordown = -8.25f;
                    break;
                case "C#4":
                    upordown = -7.75f;
                    break;
                case "D4":
                    upordown = -7.25f;
                    break;
                case "D#4":
                    upordown = -6.75f;
                    break;
                case "E4":
                    upordown = -6.25f;
                    break;
                case "F4":
                    upordown = -5.75f;
                    break;
                case "F#4":
                    upordown = -5.25f;
                    break;
                case "G4":
                    upordown = -4.75f;
                    break;
                case "G#4":
                    upordown = -4.25f;
                    break;
                case "A4":
                    upordown = -3.75f;
                    break;
                case "A#4":
                    upordown = -3.25f;
                    break;
                case "B4":
                    upordown = -2.75f;
                    break;
                case "C5":
                    upordown = -2.25f;
                    break;
                case "C#5":
                    upordown = -1.75f;
                    break;
                case "D5":
                    upordown = -1.25f;
                    break;
                case "D#5":
                    upordown = -0.75f;
                    break;
                case "E5":
                    upordown = -0.25f;
                    break;
                case "F5":
                    upordown = 0.25f;
                    break;
                case "F#5":
                    upordown = 0.75f;
                    break;
                case "G5":
                    upordown = 1.25f;
                    break;
                case "G#5":
                    upordown = 1.75f;
                    break;
                case "A5":
                    upordown = 2.25f;
                    break;
                case "A#5":
                    upordown = 2.75f;
                    break;
                case "B5":
                    upordown = 3.25f;
                    break;
                case "C6":
                    upordown = 3.75f;
                    break;
                case "C#6":
                    upordown = 4.25f;
                    break;
                case "D6":
                    upordown = 4.75f;
                    break;
                case "D#6":
                    upordown = 5.25f;
                    break;
                case "E6":
                    upordown = 5.75f;
                    break;
                case "F6":
                    upordown = 6.25f;
                    break;
                case "F#6":
                    upordown = 6.75f;
                    break;
                case "G6":
                    upordown = 7.25f;
                    break;
                case "G#6":
                    upordown = 7.75f;
                    break;
                case "A6":
                    upordown = 8.25f;
                    break;
                case "A#6":
                    upordown = 8.75f;
                    break;
                case "B6":
                    upordown = 9.25f;
                    break;
                case "C7":
                    upordown = 9.75f;
                    break;
                case "C#7":
                    upordown = 10.25f;
                    break;
                case "D7":
                    upordown = 10.75f;
                    break;
                case "D#7":
                    upordown = 11.25f;
                    break;
                case "E7":
                    upordown = 11.75f;
                    break;
                case "F7":
                    upordown = 12.25f;
                    break;
                case "F#7":
                    upordown = 12.75f;
                    break;
                case "G7":
                    upordown = 13.25f;
                    break;
                case "G#7":
                    upordown = 13.75f;
                    break;
                case "A7":
                    upordown = 14.25f;
                    break;
                case "A#7":
                    upordown = 14.75f;
                    break;
                case "B7":
                    upordown = 15.25f;
                    break;
                case "C8":
                    upordown = 15.75f;
                    break;
                case "C#8":
                    upordown = 16.25f;
                    break;
                case "D8":
                    upordown = 16.75f;
                    break;
                case "D#8":
                    upordown = 17.25f;
                    break;
                case "E8":
                    upordown = 17.75f;
                    break;
                case "F8":
                    upordown = 18.25f;
                    break;
                case "F#8":
                    upordown = 18.75f;
                    break;
                case "G8":
                    upordown = 19.25f;
                    break;
                case "G#8":
                    upordown = 19.75f;
                    break;
                case "A8":
                    upordown = 20.25f;
                    break;
                case "A#8":
                    upordown = 20.75f;
                    break;
                case "B8":
                    upordown = 21.25f;
                    break;
                case "C9":
                    upordown = 21.75f;
                    break;

                // Unlisted names, including any note outside A1 to C9, keep the previous upordown.
                default:
                    break;
            }

            // Each component is the remaining offset divided by 3, so at constant velocity the
            // arrow covers it in 3 seconds. Example: father 10 units above with offset 2 gives a y
            // velocity of (10 + 2) / 3 = 4. The z target stops 0.55 short of father.
            arrow.GetComponent<Rigidbody>().velocity = new Vector3(0, (father.position.y + upordown - transform.position.y) / 3f, ((father.position.z - transform.position.z) - 0.55f) / 3f);

            // Advances before recursing, so the nested call starts at the next note. When that
            // call returns, the while re-tests with the index it left.
            _noteIndex++;
            play();

        }
    }


}

/// <summary>
/// Serializable, so entries of MIDISongs can be edited in the Inspector. Speed defaults to 1.
/// </summary>
[Serializable]
public class MidiSong
{
    public UnityEngine.Object MIDIFile;
    public string SongFileName;
    [TextArea]
    public string Details;
    public float Speed = 1.0f;
}
/// <summary>
/// One note event. Tempo is set by neither constructor, so it stays 0 unless assigned elsewhere,
/// and a Tempo of 0 keeps Update's timer from advancing.
/// </summary>
[Serializable]
public class MidiNote
{
    public MidiNote(double startTime, int channel, string note, int length, int velocity)
    {
        StartTime = startTime;
        Channel = channel;
        Note = note;
        Length = length;
        Velocity = velocity;
    }
    public MidiNote()
    {

    }
    public double StartTime;

    public int Channel;

    public string Note;

    public float Length;

    public int Velocity;

    public double Tempo;

}
