/*
 * Builds the stacked hex puzzle and the verbs that print its state. A root with recondStage holds
 * six inactive stage objects, one Level apart in height, and an inactive holder keeps the template
 * objects. The piece IFA gets IFASelf, six key probes, an arrow and aim objects. Stages 1 to 3 get
 * floors, blocks, items, enemies and exits, and every field is set before Host.Build runs the
 * first frame, so the scripts start with them. The verbs piece, enemies, stage and sound each
 * print one line, and activate switches on an inactive object.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

namespace Scenes
{
    // The hex turn puzzle: the stages under 关卡, the player piece IFA with its six probes and arrow, items, enemies,
    // the charger `d` in stage 3, subtitles, music and the game-speed control.
    public static class HexScene
    {
        /// <summary>
        /// Three grid levels of G make one stage: G's height for y = 3 is 3 × 0.8165 = 2.4495,
        /// which equals Level, and stage n sits at (n − 1) × Level − 0.5, so stage 2 is at 1.9495.
        /// </summary>
        public const float Level = 1.5f * 1.633f; // height of one stage
        /// <summary>
        /// Enemies are put on this layer, and the masks 1 &lt;&lt; 8 = 256 given to XLine and
        /// IFASelf select it.
        /// </summary>
        public const int AiLayer = 8;

        // World point of a grid cell (x, level y, z), as Ai1 and recondStage map it.
        public static Vector3 G(float x, float y, float z) { return new Vector3(x + y * 0.5f + z * 0.5f, y * 0.8165f, z * 0.866f + y * 0.866f / 3); }

        /// <summary>
        /// The names matter: Piece and EnemyLine print sharedMaterial.name.
        /// </summary>
        static Material Mat(string name) { return new Material(Shader.Find("Standard")) { name = name }; }

        public static void Build()
        {
            MainCamera(new Vector3(2, 14, -7), new Vector3(60, 0, 0));
            Obj("light").AddComponent<Light>();
            // Created first so that its Update (the stage change on Space) runs before the piece's.
            var root = Obj("关卡");
            // Starts with 关卡数 = 1 and later gets the piece through record.ifa.
            var record = Add<recondStage>(root, r => r.关卡数 = 1);
            // Seven entries, so that index n is stage n; entry 0 stays null.
            var stages = new stage[7];
            for (int n = 1; n <= 6; n++)
            {
                // Named "1" to "6": StageLine finds the stages by these names.
                var s = Obj(n.ToString(), root.transform, new Vector3(0, (n - 1) * Level - 0.5f, 0));
                s.SetActive(false);
                stages[n] = s.AddComponent<stage>();
            }

            // Templates (prefabs) under an inactive holder, so that only their clones run.
            var prefabs = Obj("模板").transform;
            // The holder is switched off before the templates are added, so their scripts do not
            // run on the templates themselves.
            prefabs.gameObject.SetActive(false);
            var floor = Prim(PrimitiveType.Cube, "地面", prefabs, null, new Vector3(0.9f, 0.1f, 0.9f));
            // DestroyImmediate removes the collider now instead of at the end of the frame, so it
            // is gone before any clone is made.
            UnityEngine.Object.DestroyImmediate(floor.GetComponent<Collider>());
            var block = Prim(PrimitiveType.Cube, "障碍", prefabs, null, new Vector3(0.8f, 1.2f, 0.8f));
            var mark = Prim(PrimitiveType.Sphere, "麻痹", prefabs, null, new Vector3(0.2f, 0.2f, 0.2f));
            UnityEngine.Object.DestroyImmediate(mark.GetComponent<Collider>());
            var bind = Obj("束缚", prefabs);
            var bolt = Projectile("雷弹", prefabs, a => { a.bullet = true; a.麻痹 = mark; });
            var arrow = Projectile("箭", prefabs, a => a.arrow = true);
            var rope = Projectile("绳", prefabs, a => { a.rope = true; a.束缚 = bind; });
            var sweep = Obj("扫射", prefabs);
            var line = Obj("Line", sweep.transform);
            var fx = Obj("FX", sweep.transform);
            Add<XLine>(sweep, x => { x.Line = line; x.FXef = fx; x.mask = 1 << AiLayer; });

            // The aim cursor and the line that faces it.
            var seepos = Prim(PrimitiveType.Sphere, "seepos", null, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f));
            UnityEngine.Object.DestroyImmediate(seepos.GetComponent<Collider>());
            seepos.SetActive(false);

            var ifa = Obj("IFA");
            ifa.AddComponent<MeshFilter>();
            ifa.AddComponent<MeshRenderer>();
            ifa.AddComponent<BoxCollider>().size = new Vector3(0.3f, 1.2f, 0.3f);
            // A kinematic body without gravity: physics does not move it, only scripts do.
            Add<Rigidbody>(ifa, r => { r.isKinematic = true; r.useGravity = false; });
            var walk = Mat("Walk_Run");
            // The piece starts with the same Walk_Run material that IFASelf keeps, so Piece prints
            // material=Walk_Run at first.
            ifa.GetComponent<Renderer>().sharedMaterial = walk;
            var self = Add<IFASelf>(ifa, p =>
            {
                p.Normaltime = 0.2f; p.m = 50; p.自由 = 100; p.道具 = new GameObject[9]; p.mask = 1 << AiLayer;
                p.Silp = Mat("Silp"); p.Walk_Run = walk; p.Jump = Mat("Jump");
                p.seepos = seepos; p.EleBullet = bolt; p.SetLine = sweep;
            });
            // Each probe sits one cell away, placed by G: A at G(−1,0,0) = (−1,0,0), E at G(0,0,1)
            // = (0.5,0,0.866), X at G(1,0,−1) = (0.5,0,−0.866).
            foreach (var (k, off) in new[] { ("A", G(-1, 0, 0)), ("W", G(-1, 0, 1)), ("E", G(0, 0, 1)), ("D", G(1, 0, 0)), ("Z", G(0, 0, -1)), ("X", G(1, 0, -1)) })
            {
                var probe = Obj(k, ifa.transform, off);
                Add<SphereCollider>(probe, c => { c.isTrigger = true; c.radius = 0.2f; });
                // The probe's name is also its key, parsed to KeyCode.A and so on; keyuse starts
                // true, and Piece lists under blocked the probes where it has turned false.
                Add<moveOk>(probe, m => { m.key = (KeyCode)Enum.Parse(typeof(KeyCode), k); m.keyuse = true; });
            }
            var arrowRoot = Obj("Arrow", ifa.transform);
            var tip = Prim(PrimitiveType.Sphere, "箭头", arrowRoot.transform, new Vector3(1, 0, 0), new Vector3(0.3f, 0.3f, 0.3f));
            tip.GetComponent<Collider>().isTrigger = true;
            Add<ArrowInfor>(tip, a => { a.on = tip; a.stay = Mat("stay"); a.move = Mat("move"); });
            Add<m>(Obj("雷", ifa.transform), m => m.kg = 2);
            Add<m>(Obj("水", ifa.transform), m => m.kg = 1);
            var aimLine = Obj("seeSetLine", ifa.transform);
            Add<lookat>(aimLine, l => l.target = seepos);
            self.seeSetLine = aimLine;
            record.ifa = ifa;

            var mats = new[] { Mat("idle"), Mat("held") };
            // Stage 1: start (0,0,0); an obstacle west (A), the item 雷 north-west (W), a post south-east (X),
            // a patrol to the north-east and the exit three cells east.
            Stage(stages[1], floor, block, new Vector2(-1, 0));
            Item("雷", stages[1], G(-1, 0, 1), mats);
            Item("水", stages[1], G(1, 0, 1), mats);
            // Enemy paths are grid cells; only the first is turned into a world point here, and
            // the whole list goes to Ai1.
            var post = Enemy("木桩", stages[1], ifa, new Vector3(1, 0, -1));
            var patrol = Enemy("巡逻", stages[1], ifa, new Vector3(3, 0, 3), new Vector3(4, 0, 3), new Vector3(5, 0, 3), new Vector3(6, 0, 3));
            patrol.ai1 = true; patrol.angle = 90; patrol.speed = 5;
            // The enemies verb prints this list for the piece's current stage.
            stages[1].ai = new GameObject[] { post.gameObject, patrol.gameObject };
            // G(3,0,0) = (3,0,0), and Exit lowers it by 0.45.
            Exit("出口", stages[1], root, G(3, 0, 0));

            // Stage 2 (entered above the exit, grid (2,3,-1)): an archer behind a block, a roper to the east.
            Stage(stages[2], floor, block, new Vector2(3, 2));
            var archer = Enemy("弓手", stages[2], ifa, new Vector3(2, 3, 3));
            archer.ai2 = true; archer.speed = 3; archer.arrow = arrow;
            var roper = Enemy("地鼠", stages[2], ifa, new Vector3(7, 3, -1));
            roper.ai3 = true; roper.speed = 5; roper.rope = rope; roper.haveRope = true; roper.find = new Vector3(7, 3, -1);
            stages[2].ai = new GameObject[] { archer.gameObject, roper.gameObject };
            // G(2,3,−1) = (2 + 1.5 − 0.5, 2.4495, −0.866 + 0.866) = (3, 2.4495, 0), straight above
            // stage 1's exit at (3,0,0).
            Exit("出口", stages[2], root, G(2, 3, -1));

            // Stage 3 (entered at grid (1,6,-2)): the charger d east of the entry, two enemies in a row to the north-east.
            Stage(stages[3], floor, block);
            // G(2,6,−2) = (4, 4.899, 0); StageLine finds this object by the name "d" to print its
            // Energy.
            var d = Prim(PrimitiveType.Cube, "d", stages[3].transform, G(2, 6, -2), new Vector3(0.4f, 0.4f, 0.4f));
            d.GetComponent<Collider>().isTrigger = true;
            Add<KillLight>(d, k => k.player = ifa);
            Add<m>(d, m => m.kg = 5);
            stages[3].ai = new GameObject[] { Enemy("甲", stages[3], ifa, new Vector3(1, 6, 0)).gameObject, Enemy("乙", stages[3], ifa, new Vector3(1, 6, 1)).gameObject };
            // Stages 4 to 6 get floors only, with no blocks and no ai list.
            for (int n = 4; n <= 6; n++) Stage(stages[n], floor, block);

            // A moving platform on its waypoints, well below the stages.
            var mover = Prim(PrimitiveType.Cube, "浮台", null, new Vector3(0, -20, 0));
            Add<AiMove>(mover, a => { a.speed = 10; a.target = new[] { new Vector3(0, -20, 0), new Vector3(2, -20, 0), new Vector3(2, -20, 2) }; });

            // Subtitles with voice, the playlist, and the game speed (TimeControl starts switched off: `activate Canvas/时间`).
            var canvas = Ui("Canvas");
            canvas.AddComponent<Canvas>();
            var sub = Ui("字幕", canvas.transform);
            var subText = sub.AddComponent<Text>();
            var voice = Add<Say>(Obj("对话"), s =>
            {
                s.UI_text = subText; s.txt = new TextAsset("你好_欢迎来到六边形\n按空格 跳过");
                s.say = new[] { Clip("v1", 1f), Clip("v2", 1.5f), Clip("v3", 2f) };
            });
            Add<Audio>(Obj("音乐"), a => a.say = new[] { Clip("曲1", 2f), Clip("曲2", 3f) });
            var slider = Ui("速度", canvas.transform);
            // Range 1 to 9, starting at 5; SoundLine prints its value next to Time.timeScale.
            Add<Slider>(slider, s => { s.minValue = 1; s.maxValue = 9; s.value = 5; });
            var time = Obj("时间", canvas.transform);
            Add<TimeControl>(time, t => t.slider = slider);
            time.SetActive(false);

            // Each of these verbs ignores the rest of its line.
            Host.Verbs["piece"] = _ => Console.WriteLine(Piece(self));
            Host.Verbs["enemies"] = _ => { foreach (var e in self.关卡.GetComponent<stage>().ai) Console.WriteLine(EnemyLine(e)); };
            Host.Verbs["stage"] = _ => Console.WriteLine(StageLine(record, self));
            Host.Verbs["sound"] = _ => Console.WriteLine(SoundLine(voice, sub, slider.GetComponent<Slider>()));
            // activate ROOT/PATH: switch on an inactive object under an active root.
            Host.Verbs["activate"] = n =>
            {
                // "activate Canvas/时间" finds Canvas with Host.Find, then the child path under it.
                // GameObject.Find only returns active objects, which is why the root must be
                // active and the inactive part goes after the slash. Without a slash nothing is
                // switched on, but a frame still runs.
                int i = n.IndexOf('/');
                var t = i < 0 ? null : Host.Find(n.Substring(0, i))?.transform.Find(n.Substring(i + 1));
                if (t != null) t.gameObject.SetActive(true);
                EngineHost.Frame();
            };
        }

        /// <summary>
        /// 44100 samples a second on one channel: 1.5 seconds gives 66150 samples.
        /// </summary>
        static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false); }

        // A projectile template: a small ball flying without gravity, with aiattack.
        static GameObject Projectile(string name, Transform parent, Action<aiattack> init)
        {
            var p = Prim(PrimitiveType.Sphere, name, parent, null, new Vector3(0.08f, 0.08f, 0.08f));
            Add<Rigidbody>(p, r => r.useGravity = false);
            // Add infers aiattack from init and runs init on the new component.
            Add(p, init);
            return p;
        }

        // Floor tiles over a hex of radius 3 around the cell (2, 0) of the stage's plane, obstacles at the given cells.
        static void Stage(stage s, GameObject floor, GameObject block, params Vector2[] blocks)
        {
            s.sixside = floor; s.nosee = block;
            // The cells with |x + z| ≤ 3 inside the 7 × 7 square form a hex of 37 cells: 49 minus
            // the 6 with x + z ≥ 4 and the 6 with x + z ≤ −4; x is then shifted by 2.
            s.sixSidePos = (from x in Enumerable.Range(-3, 7) from z in Enumerable.Range(-3, 7)
                            where Math.Abs(x + z) <= 3 select new Vector2(2 + x, z)).ToArray();
            // With no blocks given this is an empty array.
            s.noseeposotion = blocks;
        }

        static void Item(string name, stage s, Vector3 at, Material[] mats)
        {
            var it = Prim(PrimitiveType.Cube, name, s.transform, at, new Vector3(0.4f, 0.4f, 0.4f));
            it.GetComponent<Collider>().isTrigger = true;
            Add<GetItem>(it, g => g.col = mats);
        }

        static void Exit(string name, stage s, GameObject root, Vector3 at)
        {
            // Lowered by 0.45 and flattened to 0.1, so the exit is a thin trigger pad below the
            // cell's point.
            var e = Prim(PrimitiveType.Cube, name, s.transform, at + new Vector3(0, -0.45f, 0), new Vector3(0.6f, 0.1f, 0.6f));
            e.GetComponent<Collider>().isTrigger = true;
            Add<NextStage>(e, n => n.关卡 = root);
        }

        static Ai1 Enemy(string name, stage s, GameObject player, params Vector3[] path)
        {
            // path needs at least one point, the enemy's starting cell.
            var e = Prim(PrimitiveType.Cube, name, s.transform, G(path[0].x, path[0].y, path[0].z), new Vector3(0.5f, 0.5f, 0.5f));
            // On AiLayer so that the masks of 256 include it.
            e.layer = AiLayer;
            return Add<Ai1>(e, a =>
            {
                a.player = player; a.path = path; a.H = 100; a.A = 100; a.B = 100;
                a.mater1 = Mat("历史"); a.mater2 = Mat("搜索"); a.mater3 = Mat("追击");
            });
        }

        static string Name(GameObject go) { return go != null ? go.name : "-"; }

        static string Piece(IFASelf p)
        {
            // Unity's overloaded == makes a destroyed IFASelf compare equal to null, so this line
            // is printed instead of an exception.
            if (p == null) return "IFA destroyed";
            return "IFA ifapos=" + Host.V(p.ifapos) + " pos=" + Host.V(p.transform.position) + " moveend=" + Host.V(p.moveend)
                + " arrow=" + Host.N(p.transform.Find("Arrow").localEulerAngles.y) + " material=" + p.GetComponent<Renderer>().sharedMaterial.name
                + " collider=" + (p.GetComponent<Collider>().enabled ? "on" : "off") + " down=" + p.down + " heightMax=" + Host.N(p.heightMax)
                + " mode=" + (p.isAlt ? "Alt" : p.isCtrl ? "Ctrl" : p.isShift ? "Shift" : "-") + " move=" + p.move + " movetime=" + Host.N(p.movetime)
                + " canSilp=" + p.canSilp + " attack=" + p.attack + " attacktime=" + Host.N(p.attacktime) + " have=" + Name(p.have)
                + " realuse=" + p.realuse + " end=" + Host.V(p.end) + " mItem=" + Host.N(p.mItem)
                + " slots=[" + string.Join(",", p.道具.Select(Name)) + "] 自由=" + Host.N(p.自由)
                + " light=" + GameObject.Find("light").GetComponent<Light>().color.r + " blocked=" + string.Concat("AWEDZX".Where(c => !p.transform.Find(c.ToString()).GetComponent<moveOk>().keyuse));
        }

        static string EnemyLine(GameObject e)
        {
            if (e == null) return "enemy destroyed";
            var a = e.GetComponent<Ai1>();
            // shots counts the enemy's child objects.
            return e.name + " pos=" + Host.V(e.transform.position) + " paths=" + a.paths + " see=" + a.see + " find=" + Host.V(a.find)
                + " angle=" + Host.N(a.angle) + " 生命=" + Host.N(a.生命) + " material=" + e.GetComponent<Renderer>().sharedMaterial?.name + " shots=" + e.transform.childCount;
        }

        static string StageLine(recondStage r, IFASelf p)
        {
            var s = p.关卡;
            // The stage's child d, made only in stage 3 here, adds Energy to the line.
            var d = s != null ? s.transform.Find("d") : null;
            return "关卡数=" + r.关卡数 + " nextstage=" + r.nextstage + " current=" + Name(s) + " active=[" + string.Join(",", Enumerable.Range(1, 6).Select(i => r.transform.Find(i.ToString())).Where(t => t != null && t.gameObject.activeSelf).Select(t => t.name)) + "]"
                + " tiles=" + (s == null ? 0 : s.transform.Cast<Transform>().Count(t => t.name == "地面(Clone)")) + " blocks=" + (s == null ? 0 : s.transform.Cast<Transform>().Count(t => t.name == "障碍(Clone)"))
                + (d != null ? " Energy=" + d.GetComponent<KillLight>().Energy : "") + (s != null && s.GetComponent<NextStage>() != null ? " done" : "");
        }

        static string SoundLine(Say voice, GameObject say, Slider slider)
        {
            // Looked up by name on each call, so 音乐 must exist and carry an AudioSource.
            var music = GameObject.Find("音乐").GetComponent<AudioSource>();
            return "字幕=" + (say.activeSelf ? "\"" + say.GetComponent<Text>().text + "\"" : "hidden") + " voice=" + (voice.gameObject.activeSelf ? voice.GetComponent<AudioSource>().clip?.name : "off")
                + " music=" + music.clip?.name + (music.isPlaying ? " playing" : " stopped") + " timeScale=" + Host.N(Time.timeScale) + " slider=" + Host.N(slider.value);
        }
    }
}
