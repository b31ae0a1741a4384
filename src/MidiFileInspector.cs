using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NAudio.Midi;

/// <summary>
/// Reads a MIDI file with NAudio.Midi. GetNotes gives one MidiNote per note-on with velocity above 0, in time
/// order: StartTime in ticks, Note the package's note name (60 is "C5"), Tempo the ticks per second in force
/// at that note (120 beats per minute until a tempo event says otherwise). Ori may stand on any object, so a
/// missing file, a folder or a file that is not MIDI gives no notes.
/// </summary>
public class MidiFileInspector
{
    private MidiFile midiFile;

    public MidiFileInspector(string path)
    {
        try
        {
            midiFile = new MidiFile(path, false);
        }
        catch (IOException)
        {
        }
        catch (FormatException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
    }

    public MidiNote[] GetNotes()
    {
        if (midiFile == null)
        {
            return new MidiNote[0];
        }
        List<MidiEvent> events = midiFile.Events.SelectMany(track => track).OrderBy(e => e.AbsoluteTime).ToList();
        List<MidiNote> notes = new List<MidiNote>();
        double tempo = midiFile.DeltaTicksPerQuarterNote * 1000000.0 / 500000;
        foreach (MidiEvent e in events)
        {
            if (e is TempoEvent t)
            {
                tempo = midiFile.DeltaTicksPerQuarterNote * 1000000.0 / t.MicrosecondsPerQuarterNote;
            }
            else if (e is NoteOnEvent n && n.Velocity > 0)
            {
                MidiNote note = new MidiNote(n.AbsoluteTime, n.Channel, n.NoteName, n.OffEvent != null ? n.NoteLength : 0, n.Velocity);
                note.Tempo = tempo;
                notes.Add(note);
            }
        }
        return notes.ToArray();
    }
}
