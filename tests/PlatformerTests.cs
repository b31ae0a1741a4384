/*
 * Drives the platformer scene through the shared Scene helpers: each test calls Load for a fresh
 * scene, then feeds Run commands ("frames n", "down key", "up key", "desktop …", "mouse",
 * "scroll"). It then checks positions, velocities, parents and component fields. The static
 * helpers look up Ori and the midi component by name on every access, so they read the scene from
 * the latest Load. Land is the shared setup step that places Ori and waits for it to come to rest.
 * Tests that change EngineHost.Output put it back in a finally block.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class PlatformerTests
{
    /// <summary>
    /// Each access calls Get again rather than caching, so after a new Load these properties
    /// resolve against the newly loaded objects.
    /// </summary>
    static GameObject Ori { get { return Get("Ori"); } }
    static Ori2DMove Move { get { return Ori.GetComponent<Ori2DMove>(); } }
    static Vector3 Velocity(GameObject go) { return go.GetComponent<Rigidbody>().velocity; }
    static midi Midi { get { return Get("midi").GetComponent<midi>(); } }

    // Puts Ori at p and runs frames until it has landed (touching something with no vertical speed).
    static void Land(Vector3 p)
    {
        Ori.transform.position = p;
        // The loop stops after at most 200 frames even if Ori never settles. Landing needs both
        // contact and a vertical speed of exactly 0, so a bounce that still touches does not
        // count.
        for (int i = 0; i < 200 && !(Move.isOnCollisionStay && Velocity(Ori).y == 0); i++) Run("frames 1");
    }

    [Fact]
    public void DesktopIconsBecomeTaggedCubesOnTheGrid()
    {
        Load("platformer");
        var cubes = Ori.GetComponent<Mouse>().AllObject;
        // The loaded desktop yields 14 icons, and every one of them must carry the gezi tag.
        Assert.Equal(14, cubes.Length);
        Assert.All(cubes, c => Assert.Equal("gezi", c.tag));
        Near(new Vector3(0, 25.4f, -46), Get("a.txt").transform.position);
        Near(new Vector3(0, -20.8f, -46), Get("l.txt").transform.position);
        Near(new Vector3(0, 21.2f, -42.2f), Get("song").transform.position); // the icon at (98,86)
        // Every icon has neighbours, so no candle; an auto-arranged desktop matches none of the other patterns.
        Assert.Null(GameObject.Find("song/Candle"));
        Assert.Null(GameObject.Find("顺时针滚轮"));

        // "desktop song" leaves song as the only icon, so it moves to the first grid slot that
        // a.txt held. With no neighbours it gets the red, half-transparent candle, and its
        // cubeface loses its BoxCollider.
        Run("desktop song");
        Near(new Vector3(0, 25.4f, -46), Get("song").transform.position);
        Assert.Equal(new Color(1, 0, 0, 0.5f), Get("song/Candle").GetComponent<Renderer>().material.color);
        Assert.Null(Get("song/cubeface").GetComponent<BoxCollider>());

        // "desktop" with no names empties the icon list entirely.
        Run("desktop");
        Assert.Empty(Ori.GetComponent<Mouse>().AllObject);
    }

    [Fact]
    public void PlacedIconsBuildTheClockwiseRoller()
    {
        Load("platformer");
        // Each "name@col,row" places one icon on the grid. This layout of three icons builds the
        // roller as a child of A, tinted blue at half alpha.
        Run("desktop A@1,0 B@1,1 C@0,0");
        var roller = Get("A/顺时针滚轮");
        Near(new Vector3(0, 23.3f, -44.1f), roller.transform.position);
        Assert.Equal(new Color(0, 0, 1, 0.5f), roller.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void WalkRidesTheCubeAndDashDecays()
    {
        Load("platformer");
        // Ori starts above song, so landing in place puts it on that icon.
        Land(Ori.transform.position);
        Assert.Equal("song", Ori.transform.parent.name); // cubeface hands over its parent
        // Holding right for 4 frames gives a walking speed of 10 along +z. The next line shows
        // that releasing drops it to zero within one frame.
        Run("down right", "frames 4");
        Near(new Vector3(0, 0, 10), Velocity(Ori));
        Run("up right", "frames 1");
        Near(Vector3.zero, Velocity(Ori));

        Run("down left alt", "frames 1");
        // The expected value is 20 divided by 1.024 twice, about 19.07. So when it is read, the
        // dash speed has shrunk by the factor 1.024 two times.
        Assert.Equal(20f / Mathf.Pow(1.024f, 2), Velocity(Ori).z, 2);
        Run("up left alt", "frames 60");
        // After 60 frames with alt and left released, the dash has decayed to within 0.001 of
        // zero.
        Assert.Equal(0f, Velocity(Ori).z, 3);
        // Landing on the plain floor at (0,18.5,-36) re-parents Ori to Ground instead of an icon.
        Land(new Vector3(0, 18.5f, -36));
        Assert.Equal("Ground", Ori.transform.parent.name);
    }

    [Fact]
    public void WalkOntoTheNextCubeStaysGroundedAndADashOffItKeepsDecaying()
    {
        Load("platformer");
        Land(Ori.transform.position);
        // Ten frames of walking left carry Ori from song onto b.txt without a fall in between.
        Run("down left", "frames 10", "up left"); // touches b.txt before it leaves song
        Assert.Equal("b.txt", Ori.transform.parent.name);
        Assert.True(Move.isOnCollisionStay);
        // Space reads 0 once Ori stands on b.txt.
        Assert.Equal(0f, Move.Space);
        Run("down left alt", "up left alt");
        for (int i = 0; i < 15; i++) // off b.txt's left edge in the air, the dash goes on slowing down
        {
            float was = Velocity(Ori).z;
            Run("frames 1");
            // Assert.InRange(actual, low, high) needs the previous z as the lower bound and 0 as
            // the upper. So z must be negative and must not grow more negative from one frame to
            // the next.
            Assert.InRange(Velocity(Ori).z, was, 0f);
        }
    }

    [Fact]
    public void JumpThenTwoAirJumpsThenNoMore()
    {
        Load("platformer");
        // Start from the floor so the first space press is a ground jump.
        Land(new Vector3(0, 18.5f, -36));
        Run("down space");
        // A ground jump sets the upward speed to 6. The air jumps below set it to 5.
        Assert.Equal(6f, Velocity(Ori).y, 3);
        Run("up space", "frames 5");
        Assert.False(Move.isOnCollisionStay);
        // Once airborne, Ori has no parent.
        Assert.Null(Ori.transform.parent);
        Run("down space");
        Assert.Equal(5f, Velocity(Ori).y, 3);
        Run("up space", "down space");
        Assert.Equal(5f, Velocity(Ori).y, 3);
        Run("up space", "down space"); // a fourth jump does nothing
        // Space counts the three accepted jumps.
        Assert.Equal(3f, Move.Space);
        // The speed 4.6 is lower than the 5 an accepted jump sets, so the fourth press added no
        // impulse.
        Assert.Equal(4.6f, Velocity(Ori).y, 3);
        Run("up space", "down left shift", "frames 50");
        // With left shift held, the fall speed stays between -2.5 and -2.7 each frame. The bounds
        // carry a 0.0001 margin for float error.
        for (int i = 0; i < 4; i++) { Run("frames 1"); Assert.InRange(Velocity(Ori).y, -2.7001f, -2.4999f); } // gliding
    }

    [Fact]
    public void SideContactClimbsAndSpringGrassLaunches()
    {
        Load("platformer");
        // This spot puts Ori beside a cube, so holding up climbs its side.
        Land(new Vector3(0, 18, -20.5f));
        Run("down up", "frames 10");
        Assert.True(Ori.transform.position.y > 19, "climbed to " + Ori.transform.position.y);
        Run("up up");

        Ori.transform.position = new Vector3(0, 15, -52);
        float top = 0;
        // Keeps the highest upward speed seen over 30 frames after dropping Ori onto the spring
        // grass at (0,15,-52).
        for (int i = 0; i < 30; i++) { Run("frames 1"); top = System.Math.Max(top, Velocity(Ori).y); }
        // The launch speed is exactly 15.
        Assert.Equal(15f, top, 3);
        Assert.True(Ori.transform.position.y > 17);
    }

    [Fact]
    public void AimPreviewsTheArcAndThrows()
    {
        Load("platformer");
        Land(Ori.transform.position);
        var p = Ori.transform.position;
        // Holding v and up for 24 frames raises the throw angle to 30 degrees.
        Run("down v", "down up", "frames 24", "up up");
        Assert.Equal(30f, Move.抛射角度, 2);
        // This converts degrees to radians at 57.3 per radian.
        float r = 30f / 57.3f;
        // Point 10 of the preview line is expected at p + (10·sin r - 5, 10·cos r). For 30 degrees
        // that is p + (0, 8.66) in y and z.
        Near(new Vector3(0, p.y + Mathf.Sin(r) * 10 - 5, p.z + Mathf.Cos(r) * 10), Get("Ori/Line2").GetComponent<LineRenderer>().GetPosition(10));
        Run("up v");
        // Releasing v throws a sphere at 10·(sin 30°, cos 30°) = (5, 8.66) in y and z.
        Near(new Vector3(0, 5, 8.66f), Velocity(Get("Throwsphere(Clone)")));
        // After the throw, the preview's point 10 lies beyond z 250.
        Assert.True(Get("Ori/Line2").GetComponent<LineRenderer>().GetPosition(10).z > 250); // preview moved away

        Run("down v", "down left", "down up", "frames 200", "up up", "up left");
        // The angle is clamped at 90 even though up was held for 200 frames.
        Assert.Equal(90f, Move.抛射角度); // held past the top, it stays at 90
        Run("up v");
        var second = Object.FindObjectsOfType<Rigidbody>().Last(b => b.name == "Throwsphere(Clone)");
        // At 90 degrees the same formula gives 10·(sin 90°, cos 90°) = (10, 0), straight up.
        Near(new Vector3(0, 10, 0), second.velocity);
    }

    [Fact]
    public void SlamOpensTheSongAndArrowsFlyBackToThePool()
    {
        Load("platformer");
        // The d slam sets Ori's fall speed to -40 and sets See on MidiSing.
        Run("frames 5", "down d");
        Assert.Equal(-40f, Velocity(Ori).y, 3);
        Assert.True(Get("MidiSing").GetComponent<MidiSing>().See);
        Run("up d");
        // Waits up to 20 frames for the song's notes to load.
        for (int i = 0; i < 20 && Midi.MidiNotes.Length == 0; i++) Run("frames 1");
        Assert.EndsWith("/song", Midi._path);
        Assert.Equal(new[] { "C4", "D4", "E4", "F4", "G4" }, Midi.MidiNotes.Select(n => n.Note));
        // The notes start 480 ticks apart and Tempo is 960. So 480 / 960 = 0.5 s separates the
        // notes, the half second the note index checks below rely on.
        Assert.Equal(new[] { 0.0, 480, 960, 1440, 1920 }, Midi.MidiNotes.Select(n => n.StartTime));
        Assert.All(Midi.MidiNotes, n => Assert.Equal(960.0, n.Tempo));

        // Recycle marks the spawned arrows.
        var first = ((Recycle)Object.FindObjectOfType(typeof(Recycle))).gameObject;
        Near(new Vector3(0, -0.083f, -6.85f), Velocity(first));
        Run("frames 23");
        Assert.Equal(1, Midi._noteIndex); // the next note comes half a second later
        Run("frames 3");
        Assert.Equal(2, Midi._noteIndex);

        var seen = new System.Collections.Generic.HashSet<GameObject>();
        // Collects every distinct arrow seen over 300 frames, to count how many objects the pool
        // actually reuses.
        for (int i = 0; i < 300; i++) { Run("frames 1"); foreach (var r in Object.FindObjectsOfType<Recycle>()) seen.Add(r.gameObject); }
        Assert.False(first.activeSelf); // about 3 s of flight to the wall at father, then back in the pool
        Assert.Equal(8, seen.Count); // the song plays again and again from the 8 preloaded arrows
        Assert.All(seen, a => Assert.Equal("Arrow", a.name));
    }

    [Fact]
    public void MDropsTheSheetWhichReopensWhileOriStaysOnTheIcon()
    {
        Load("platformer");
        Land(Ori.transform.position);
        // Thirty frames into the song, the current note index is recorded.
        Run("frames 30");
        int at = Midi._noteIndex;
        Run("down m");
        // Pressing m clears _midi.
        Assert.Null(Midi._midi);
        Run("up m", "frames 1");
        Assert.NotNull(Midi._midi);
        // After m is released and one frame runs, the sheet is loaded again and playback resumes
        // at the same note index instead of restarting.
        Assert.Equal(at, Midi._noteIndex);
    }

    [Fact]
    public void FilesWithoutNotesSpawnNothing()
    {
        Load("platformer");
        var log = new StringWriter();
        var was = EngineHost.Output;
        // Engine output goes into a StringWriter so the test can require that nothing was written.
        // The finally block restores the previous writer even when an assertion fails.
        EngineHost.Output = log;
        try
        {
            Land(new Vector3(0, 26.5f, -42.2f)); // on `rest`, a MIDI file with no notes
            Run("frames 100");
            Assert.EndsWith("/rest", Midi._path);
            Land(new Vector3(0, 26.5f, -46)); // on `a.txt`, not a MIDI file
            Run("frames 20");
            Assert.EndsWith("/a.txt", Midi._path);
        }
        finally { EngineHost.Output = was; }
        // These checks run after output is restored. No notes were read and no arrows were spawned
        // from either file.
        Assert.Empty(Midi.MidiNotes);
        Assert.Empty(Object.FindObjectsOfType<Recycle>());
        Assert.Equal("", log.ToString());
    }

    [Fact]
    public void MidiFileInspectorReadsTempoChangesInTicks()
    {
        // Builds a small MIDI file in the temp folder with the NAudio library, then reads it back
        // through MidiFileInspector.
        string path = Path.Combine(Path.GetTempPath(), "platformer-tempo.mid");
        // A type-1 collection at 96 ticks per quarter note, with the tempo track plus two more.
        var events = new NAudio.Midi.MidiEventCollection(1, 96);
        events.AddTrack(); events.AddTrack();
        // The tempo changes to 1,000,000 µs (1 s) per quarter at tick 96. Before that, the MIDI
        // default of 0.5 s per quarter applies.
        events.AddEvent(new NAudio.Midi.TempoEvent(1000000, 96), 0);
        var a = new NAudio.Midi.NoteOnEvent(0, 1, 60, 90, 48);
        var b = new NAudio.Midi.NoteOnEvent(192, 2, 21, 90, 48);
        // A NoteOn with velocity 0 is a note-off under the MIDI standard. The assertions expect it
        // to produce no note.
        var quiet = new NAudio.Midi.NoteOnEvent(100, 1, 108, 0, 10);
        foreach (var e in new NAudio.Midi.MidiEvent[] { b, b.OffEvent, a, a.OffEvent, quiet }) events.AddEvent(e, 1);
        events.PrepareForExport();
        NAudio.Midi.MidiFile.Export(path, events);
        var notes = new MidiFileInspector(path).GetNotes();
        Assert.Equal(new[] { "C5", "A1" }, notes.Select(n => n.Note));
        // Tempo here is ticks per second. The note at tick 0 plays at 96 / 0.5 = 192, and the note
        // at tick 192 plays at 96 / 1 = 96.
        Assert.Equal(new[] { 192.0, 96 }, notes.Select(n => n.Tempo)); // 96 ticks a quarter at 0.5 s, then at 1 s
        Assert.Equal(2, notes[1].Channel);
        // A path that does not exist gives an empty list, not an exception.
        Assert.Empty(new MidiFileInspector(Path.Combine(Path.GetTempPath(), "no such file.mid")).GetNotes());
    }

    [Fact]
    public void PoolsPreloadGetPutBackAndReturnAfterLifetime()
    {
        Load("platformer");
        var pool = ObjectPool.me;
        var template = Get("midi").GetComponent<midi>().oriarrow;
        // The arrow template from midi goes through the shared pool. The object handed out is
        // active and keeps the name Arrow.
        var got = pool.GetObject(template, new Vector3(5, 5, 5), Quaternion.identity);
        Assert.True(got.activeSelf);
        Assert.Equal("Arrow", got.name);
        // The object is put back with a 0.5 s delay. It is still active 20 frames later and
        // inactive by frame 26, so the delay ends between those two checks.
        pool.PutObject(got, 0.5f);
        Run("frames 20");
        Assert.True(got.activeSelf);
        Run("frames 6");
        Assert.False(got.activeSelf);

        var spark = Get("Spark");
        Run("frames 45");
        Assert.False(spark.activeSelf); // lifetime 1 s, then handed to GameObjectPoolManager
        // Destroying the GameObjectPoolManager instance checks that Spark's next lifetime still
        // ends with it switched off.
        Object.Destroy(GameObjectPoolManager.Instance.gameObject); // as a scene change destroys a placed one
        spark.SetActive(true);
        Run("frames 55");
        Assert.False(spark.activeSelf);
    }

    [Fact]
    public void CollisionSoundIsMutedInMidiMode()
    {
        Load("platformer");
        Land(Ori.transform.position);
        // With the default settings, landing on an icon plays Ori's collision sound.
        Assert.True(Ori.GetComponent<AudioSource>().isPlaying);

        Load("platformer");
        // midiMode is set first. The replacement musicplay then gets its midiSing reference set by
        // hand before it runs.
        Get("MidiSing").GetComponent<MidiSing>().midiMode = true;
        Object.Destroy(Ori.GetComponent<musicplay>());
        Ori.AddComponent<musicplay>().midiSing = Get("MidiSing");
        Land(Ori.transform.position);
        // In MIDI mode the same landing plays no sound.
        Assert.False(Ori.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void BlueGrassCandleAndUpdraft()
    {
        Load("platformer");
        var marker = Get("cross(Clone)");
        Land(new Vector3(0, 18.5f, -36)); // in range, facing right toward the grass
        Run("frames 1");
        // In range and facing the grass, the cross marker sits at (0,19,-33) and capture is on.
        Near(new Vector3(0, 19, -33), marker.transform.position);
        Assert.True(Move.蓝草捕捉);
        Move.朝向 = true; // facing away
        Run("frames 1");
        // Facing away, the marker is moved 100 units up to y 119 and capture is off.
        Near(new Vector3(0, 119, -33), marker.transform.position);
        Assert.False(Move.蓝草捕捉);

        Land(new Vector3(0, 20, -29)); // on the candle
        Run("frames 30");
        // Thirty frames on the candle leave exactly one Fire clone, placed at (0,18,-29).
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Fire(Clone)");
        Near(new Vector3(0, 18, -29), Get("Fire(Clone)").transform.position);

        Ori.transform.position = new Vector3(0, 18, -25);
        Run("frames 2");
        // z -25 lies in the updraft. Moving back to z -36 clears the flag after two frames.
        Assert.True(Move.被上升气流);
        Ori.transform.position = new Vector3(0, 18, -36);
        Run("frames 2");
        Assert.False(Move.被上升气流);
    }

    [Fact]
    public void CameraPansZoomsWithinLimitsAndTurns()
    {
        Load("platformer");
        var cam = Get("Main Camera");
        // A 100 px middle-button drag to the right moves the camera to (-40,20,-25).
        Run("down Mouse2", "mouse 100 0", "up Mouse2");
        Near(new Vector3(-40, 20, -25), cam.transform.position); // right is -z seen from -x
        Run("scroll -1");
        // One scroll step down sets the camera scale to 1.3 and the orthographic size to 17.
        Assert.Equal(1.3f, cam.transform.localScale.x, 3);
        Assert.Equal(17f, Camera.main.orthographicSize);
        // Eight scroll steps up leave the scale at 1.3 and stop the size at 5.
        for (int i = 0; i < 8; i++) Run("scroll 1");
        Assert.Equal(1.3f, cam.transform.localScale.x, 3); // scale only shrinks above 2
        Assert.Equal(5f, Camera.main.orthographicSize); // stops once at or below 6
        Run("down Mouse1", "mouse 200 0", "up Mouse1");
        // A 200 px drag with the right button adds 20 degrees to the 90 degree yaw.
        Assert.Equal(90f + 20f, cam.transform.eulerAngles.y, 2);
    }
}
