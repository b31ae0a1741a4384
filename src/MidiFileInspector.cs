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
    public MidiFile MidiFile;

    public MidiFileInspector(string path)
    {
        try { MidiFile = new MidiFile(path, false); }
        catch (Exception e) when (e is IOException || e is FormatException || e is UnauthorizedAccessException) { }
    }

    public MidiNote[] GetNotes()
    {
        if (MidiFile == null) return new MidiNote[0];
        List<MidiEvent> events = MidiFile.Events.SelectMany(track => track).OrderBy(e => e.AbsoluteTime).ToList();
        List<MidiNote> notes = new List<MidiNote>();
        double tempo = MidiFile.DeltaTicksPerQuarterNote * 1000000.0 / 500000;
        foreach (MidiEvent e in events)
        {
            if (e is TempoEvent t)
            {
                tempo = MidiFile.DeltaTicksPerQuarterNote * 1000000.0 / t.MicrosecondsPerQuarterNote;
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
