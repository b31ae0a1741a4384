using System;
using System.IO;
using NAudio.Midi;
using UnityEngine;
using static Build;

namespace Scenes
{
    // The 2D platformer: a level of cubes from the desktop's icons (Center), the player Ori, note arrows from the
    // MIDI file of the icon Ori stands on, blue grass, a candle, an updraft and a wall on the ground to the right, and
    // spring grass to the left.
    public static class PlatformerScene
    {
        // The desktop's files, sorted as DesktopUtil lists them: 12 a column, so `song` sits at (98,86) under `rest`.
        public static readonly string[] Files = { "a.txt", "b.txt", "c.txt", "d.txt", "e.txt", "f.txt", "g.txt", "h.txt", "i.txt", "j.txt", "k.txt", "l.txt", "rest", "song" };
        // The tune of `song`: C4 D4 E4 F4 G4 (NAudio's names), a quarter note apart at 120 beats per minute.
        static readonly int[] Tune = { 48, 50, 52, 53, 55 };
        static string[] next; // the files the `desktop` line gives the next build

        public static void Build()
        {
            MakeDesktop(next ?? Files);
            next = null;
            var cam = MainCamera(new Vector3(-40, 20, -35), new Vector3(0, 90, 0));
            cam.orthographic = true; cam.orthographicSize = 15;
            Add<Cimera2D>(cam.gameObject, c => c.a = 1);

            // Templates (prefabs): children of an inactive holder, so their copies come out active at the root.
            var prefabs = Obj("Prefabs");
            prefabs.SetActive(false);
            var cube = Obj("Cube", prefabs.transform);
            Prim(PrimitiveType.Cube, "cubeface", cube.transform, null, new Vector3(1, 0.5f, 3));
            GameObject Piece(PrimitiveType t, string n, Vector3 s) => Prim(t, n, prefabs.transform, null, s);
            var fire = Obj("Fire", prefabs.transform);
            var candle = Piece(PrimitiveType.Sphere, "蜡烛", Vector3.one);
            Add<CandleCollision>(candle, c => c.Fire = fire);
            // The thrown light: a body without a collider, as it starts inside Ori.
            var throwsphere = Obj("Throwsphere", prefabs.transform);
            throwsphere.AddComponent<MeshRenderer>();
            throwsphere.AddComponent<Rigidbody>();
            var arrow = Piece(PrimitiveType.Cube, "Arrow", new Vector3(0.3f, 0.3f, 0.3f));
            Add<Rigidbody>(arrow, r => r.useGravity = false);
            arrow.AddComponent<Recycle>();

            var midiSing = Obj("MidiSing");
            midiSing.AddComponent<MidiSing>();
            Obj("ObjectPool").AddComponent<ObjectPool>();

            var ori = Prim(PrimitiveType.Cube, "Ori", null, new Vector3(0, 23.5f, -42.2f));
            ori.layer = 9;
            Add<Rigidbody>(ori, r => r.useGravity = false);
            Obj("PS", ori.transform).AddComponent<ParticleSystem>();
            var line = Obj("Line", ori.transform);
            line.AddComponent<LineRenderer>();
            var line2 = Obj("Line2", ori.transform);
            Add<LineRenderer>(line2, l => l.positionCount = 11);
            ori.AddComponent<Mouse>();
            Add<AudioSource>(ori, a => a.clip = AudioClip.Create("hit", 22050, 1, 44100, false));
            Add<musicplay>(ori, m => m.midiSing = midiSing);

            var father = Prim(PrimitiveType.Cube, "father", null, new Vector3(0, 10, 0), new Vector3(1, 60, 1));
            var midi = Obj("midi", null, new Vector3(0, 2, 20));
            Add<midi>(midi, m => { m.Ori = ori; m.father = father.transform; m.oriarrow = arrow; m.NoteNumber = 8; });
            Add<Ori2DMove>(ori, o =>
            {
                o.Line = line; o.Line2 = line2; o.Throwsphere = throwsphere; o.midi = midi; o.midiSing = midiSing;
                o.冲刺速度 = 20; o.灵光迸射速度 = 10; o.弹簧草弹射速度 = 15;
            });

            Add<getDesktopIcon>(Obj("Center"), g =>
            {
                g.iconZ = new float[64]; g.iconY = new float[64]; g.a = new Vector2[64]; g.cube7 = new GameObject[4];
                g.Cube = cube; g.Ori = ori; g.蜡烛 = candle; g.cross = Obj("cross", prefabs.transform);
                g.滚轮 = Piece(PrimitiveType.Cylinder, "滚轮", Vector3.one); g.滚轮2 = Piece(PrimitiveType.Cylinder, "滚轮2", Vector3.one);
                g.挂 = Piece(PrimitiveType.Cube, "挂", Vector3.one); g.弹簧 = Piece(PrimitiveType.Cube, "弹簧", new Vector3(1, 0.2f, 2));
                g.草 = Piece(PrimitiveType.Cube, "草", new Vector3(1, 0.2f, 1));
            });

            // The ground to the right of the level, one row down, with the pieces Ori meets walking right.
            Prim(PrimitiveType.Cube, "Ground", null, new Vector3(0, 17, -30), new Vector3(1, 1, 20));
            var grass = Prim(PrimitiveType.Sphere, "BlueGrass", null, new Vector3(0, 19, -33));
            grass.GetComponent<Collider>().isTrigger = true;
            Add<BlueGrassSend>(grass, b => b.抓捕距离 = 4);
            Add<CandleCollision>(Prim(PrimitiveType.Sphere, "Candle", null, new Vector3(0, 18, -29)), c => c.Fire = fire);
            var wind = Prim(PrimitiveType.Cube, "Updraft", null, new Vector3(0, 19, -25), new Vector3(1, 4, 2));
            wind.GetComponent<Collider>().isTrigger = true;
            wind.AddComponent<FireWind>();
            Prim(PrimitiveType.Cube, "Wall", null, new Vector3(0, 20, -19.5f), new Vector3(1, 6, 1));
            // Spring grass below and left of the level's first column.
            Prim(PrimitiveType.Cube, "弹簧草", null, new Vector3(0, 14, -52), new Vector3(1, 0.2f, 4));

            Add<GameObjectPoolInfo>(Obj("Spark"), p => { p.lifetime = 1; p.poolName = "Spark"; });

            // desktop NAME...: build the scene again on a desktop of these files (`song` and `rest` are MIDI files);
            // NAME@COLUMN,ROW places that icon in that grid cell.
            Host.Verbs["desktop"] = r => { next = r.Split(' ', StringSplitOptions.RemoveEmptyEntries); Host.Build("platformer"); };
            // body NAME: the object's parent, then what it has of Rigidbody velocity, Ori's flags, a sound playing, camera size;
            // line NAME I: a LineRenderer's point I; notes: what the midi object has loaded and spawned.
            Host.Verbs["body"] = n =>
            {
                var go = Host.Find(n);
                if (go == null) return;
                string s = n + " parent=" + (go.transform.parent ? go.transform.parent.name : "none");
                if (go.GetComponent<Rigidbody>()) s += " velocity=" + Host.V(go.GetComponent<Rigidbody>().velocity);
                var o = go.GetComponent<Ori2DMove>();
                if (o) s += " grass=" + o.蓝草捕捉 + " updraft=" + o.被上升气流 + " jumps=" + o.Space;
                if (go.GetComponent<AudioSource>()) s += " sound=" + (go.GetComponent<AudioSource>().isPlaying ? "playing" : "off");
                if (go.GetComponent<Camera>()) s += " scale=" + Host.N(go.transform.localScale.x) + " size=" + Host.N(go.GetComponent<Camera>().orthographicSize);
                Console.WriteLine(s);
            };
            Host.Verbs["line"] = r =>
            {
                var p = r.Split(' ');
                var go = Host.Find(p[0]);
                if (go != null) Console.WriteLine(p[0] + " point " + p[1] + " = " + Host.V(go.GetComponent<LineRenderer>().GetPosition(int.Parse(p[1]))));
            };
            Host.Verbs["notes"] = _ =>
            {
                var m = midi.GetComponent<midi>();
                Console.WriteLine("path=" + (m._path == "" ? "none" : Path.GetFileName(m._path)) + " sheet=" + (m._midi != null ? "loaded" : "none") + " notes=" + m.MidiNotes.Length + " next=" + m._noteIndex
                    + " arrows flying=" + UnityEngine.Object.FindObjectsOfType<Recycle>().Length);
            };
        }

        // A desktop folder of this process, found through XDG_DESKTOP_DIR (what .NET reads for DesktopDirectory on Linux),
        // with the placed icons' cells in its hidden .layout file.
        static void MakeDesktop(string[] files)
        {
            string dir = Path.Combine(Path.GetTempPath(), "platformer-desktop-" + Environment.ProcessId);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", dir);
            foreach (var entry in files)
            {
                string[] placed = entry.Split('@');
                string f = placed[0];
                if (placed.Length > 1) File.AppendAllText(Path.Combine(dir, ".layout"), f + " " + placed[1].Replace(',', ' ') + "\n");
                string path = Path.Combine(dir, f);
                if (f == "song") WriteMidi(path, Tune);
                else if (f == "rest") WriteMidi(path);
                else File.WriteAllText(path, f);
            }
        }

        static void WriteMidi(string path, params int[] notes)
        {
            var events = new MidiEventCollection(0, 480);
            events.AddTrack();
            events.AddEvent(new TempoEvent(500000, 0), 0);
            for (int i = 0; i < notes.Length; i++)
            {
                var on = new NoteOnEvent(480L * i, 1, notes[i], 100, 240);
                events.AddEvent(on, 0);
                events.AddEvent(on.OffEvent, 0);
            }
            events.PrepareForExport();
            MidiFile.Export(path, events);
        }
    }
}
