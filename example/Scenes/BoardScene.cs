using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Build;

namespace Scenes
{
    // The command board on the lattice: units, the cursor `移动` with its move tiles, the arrows and the command line.
    public static class BoardScene
    {
        // Lattice steps of the letters, as 文本 moves by them.
        public static readonly Vector3 D = new Vector3(1, 0, 0), A = new Vector3(-1, 0, 0), W = new Vector3(-0.5f, 0, 0.866f),
            E = new Vector3(0.5f, 0, 0.866f), X = new Vector3(0.5f, 0, -0.866f), Z = new Vector3(-0.5f, 0, -0.866f),
            T = new Vector3(-0.5f, 0.816f, 0.289f), G = new Vector3(0, 0.816f, -0.577f), Y = new Vector3(0.5f, 0.816f, 0.289f),
            H = new Vector3(-0.5f, -0.816f, -0.289f), U = new Vector3(0, -0.816f, 0.577f), J = new Vector3(0.5f, -0.816f, -0.289f);

        // World point of a lattice cell (x, y, z), as weizload reads it back.
        public static Vector3 Cell(int x, int y, int z) { return x * D + y * new Vector3(0.5f, 0.816f, 0.289f) + z * E + new Vector3(0, 0.816f, 0); }

        public static void Build()
        {
            MainCamera(new Vector3(0, 14, -10), new Vector3(50, 0, 0));

            var cursor = Obj("移动", null, new Vector3(30, 0, 0));
            cursor.AddComponent<角色确认>();
            // Plane groups: 13 tiles each; tile 1 carries 移动X, tile i the class named after the token it adds.
            Group(cursor.transform, "移动左", "左", 13, A, "移动左", "左");
            Group(cursor.transform, "移动左前", "左前", 13, W, "移动左前", "左上");
            Group(cursor.transform, "移动右前", "右前", 13, E, "移动右前", "右上");
            Group(cursor.transform, "移动右", "右", 13, D, "移动右", "右");
            Group(cursor.transform, "移动右后", "右后", 13, X, "移动右后", "右下");
            Group(cursor.transform, "移动左后", "左后", 13, Z, "移动左后", "左下");
            var fly = Obj("飞", cursor.transform);
            Group(fly.transform, "移动后上", "后上", 4, G, null, "后上");
            Group(fly.transform, "移动左后下", "左后下", 4, H, null, "左后下");
            Group(fly.transform, "移动前下", "前下", 4, U, null, "前下");
            Group(fly.transform, "移动右后下", "右后下", 4, J, null, "右后下");
            Group(fly.transform, "移动右前上", "右前上", 4, Y, null, "右前上");
            Group(fly.transform, "移动左前上", "左前上", 4, T, null, "左前上");

            var arrows = Obj("箭头");
            for (int i = 1; i < 13; i++) Obj("箭" + i, arrows.transform, new Vector3(50, 0, 0));

            var canvas = Ui("Canvas");
            canvas.AddComponent<Canvas>();
            var field = Ui("InputField", canvas.transform);
            field.AddComponent<InputField>();
            Add<文本>(field, t =>
            {
                t.yid = new Vector3[13]; t.move = new bool[13];
                t.招式攻击坐标记录 = new Vector3[1000]; t.damagel = new string[1000];
                t.k = 1;
            });
            var text1 = Ui("Text1", canvas.transform);
            text1.AddComponent<Text>();

            Unit("Zorua", Cell(0, 0, 0), 95, 60, 40, 75, 40, 95);
            Unit("Sylveon", Cell(-3, 0, 3), 95, 65, 65, 110, 130, 60);
            Unit("Articuno", Cell(3, 0, -3), 90, 85, 100, 95, 125, 85);

            // The attack's objects: its line (linel from the attacker to abc), its range sphere 高音, its target
            // unity移动坐标, SAVE, and the marker template fcc (no collider, so markers never catch the pointer).
            Obj("Line").AddComponent<LineRenderer>().gameObject.AddComponent<linel>();
            Obj("abc", null, new Vector3(7, 0.5f, 5)).AddComponent<MeshRenderer>();
            Obj("unity移动坐标", null, new Vector3(7, 0.5f, 5));
            Obj("高音", null, new Vector3(50, 0, 0));
            Obj("SAVE");
            Obj("fcc", null, new Vector3(50, 0, 0)).AddComponent<MeshRenderer>();
            // The attack dial: its knob uimove sits on the ring snowch and is dropped in a quadrant's zone.
            var ring = Ui("snowch", canvas.transform, new Vector3(200, 200, 0));
            ring.AddComponent<Image>();
            Ui("uimove", ring.transform, new Vector3(200, 200, 0)).AddComponent<uimove>();
            // The Enter (回车, with 点击) and Exit (退出) buttons send keys through user32's keybd_event.
            User32.Hook();
            var enter = Ui("回车", canvas.transform, new Vector3(1800, 100, 0));
            enter.AddComponent<Button>(); enter.AddComponent<回车>(); enter.AddComponent<点击>();
            var exit = Ui("退出", canvas.transform, new Vector3(1800, 1000, 0));
            exit.AddComponent<Button>(); exit.AddComponent<退出>();
            // Volume: the slider's onValueChanged calls Con_sound, as the scene wired it.
            var slider = Ui("音量", canvas.transform, new Vector3(1700, 1000, 0)).AddComponent<Slider>();
            var music = Obj("音乐");
            var volume = Add<音量控制>(music, v => { v.tiao = slider; v.yinl = music.AddComponent<AudioSource>(); });
            slider.onValueChanged.AddListener(v => volume.Con_sound());
            // The piece that 拖拽 drags and snaps to the lattice (SAVE follows it).
            Prim(PrimitiveType.Cube, "Cube", null, new Vector3(8.2f, 2, 6)).AddComponent<拖拽>().transform.eulerAngles = new Vector3(20, 30, 10);
            // The house makes the sphere (houseman) that rings itself with tiles (yuangemove).
            Prim(PrimitiveType.Cube, "house", null, new Vector3(8, 0, 6), new Vector3(1, 0.5f, 1)).AddComponent<house>();
            // A tree dragged along the ground on layer 4 (shumove).
            Prim(PrimitiveType.Cube, "地面", null, new Vector3(-10, -0.05f, 8), new Vector3(8, 0.1f, 8)).layer = 4;
            Prim(PrimitiveType.Cube, "树", null, new Vector3(-10, 0.5f, 8)).AddComponent<shumove>();
            // A walker on the arrow keys (公园移动) carrying a label (SIX), a windmill that spins under the pointer,
            // Eevee's six stats (仙布六维), and two counters (shuz: shuz0 is at zero).
            var walker = Obj("公园", null, new Vector3(0, 0.5f, -7));
            walker.transform.eulerAngles = new Vector3(0, 180, 0);
            var label = Ui("公园标签", canvas.transform);
            label.AddComponent<Text>().text = "公园";
            walker.AddComponent<公园移动>();
            Add<SIX>(walker, x => { x.yOffset = 30; x.recTransform = label.GetComponent<RectTransform>(); });
            Prim(PrimitiveType.Cube, "风车", null, new Vector3(-9, 0.5f, -5)).AddComponent<鼠标触碰>();
            Add<仙布六维>(Obj("仙布"), e => { e.H = 55; e.A = 55; e.B = 50; e.C = 45; e.D = 65; e.S = 55; });
            Add<shuz>(Obj("shuz"), x => x.red = 3);
            Add<shuz>(Obj("shuz0"), x => x.red = 0);

            // 文本 logs each confirmed line to E:/u3d/New Unity Project/Assets/1.txt: the board runs in a folder holding it.
            work ??= Directory.CreateTempSubdirectory("board").FullName;
            Directory.CreateDirectory(Path.Combine(work, "E:/u3d/New Unity Project/Assets"));
            Directory.SetCurrentDirectory(work);

            // Extra lines: `slide NAME V` sets a slider, `get NAME Comp.member...` prints script values,
            // `tagged TAG` counts the tagged objects (and where the newest is), `labels` prints this frame's GUI labels.
            Host.Verbs["get"] = r =>
            {
                var p = r.Split(' ');
                var go = Host.Find(p[0]);
                if (go != null) foreach (var m in p.Skip(1)) Console.WriteLine(m + "=" + Get(go, m));
            };
            Host.Verbs["tagged"] = r =>
            {
                var all = GameObject.FindGameObjectsWithTag(r);
                Console.WriteLine(r + " " + all.Length + (all.Length > 0 ? " newest=" + Host.V(all[all.Length - 1].transform.position) : ""));
            };
        }

        static string work;

        // A script's field or property by its path (Comp.member.member), as the host prints it (arrays: their set entries).
        static string Get(GameObject go, string member)
        {
            var cm = member.Split('.');
            object v = go.GetComponent(cm[0]);
            if (v == null) return "no " + cm[0];
            foreach (var n in cm.Skip(1))
            {
                var f = v.GetType().GetField(n, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                v = f != null ? f.GetValue(v) : v.GetType().GetProperty(n)?.GetValue(v);
            }
            if (v is Array a) return string.Join(" | ", a.Cast<object>().Where(e => e != null).Select(Str));
            return Str(v);
        }

        static string Str(object v) { return v is float x ? Host.N(x) : v is Vector3 p ? Host.V(p) : v?.ToString() ?? "null"; }

        static void Group(Transform parent, string group, string tile, int count, Vector3 step, string first, string scriptPrefix)
        {
            var g = Obj(group, parent);
            for (int i = 1; i <= count; i++)
            {
                var t = Prim(PrimitiveType.Cube, tile + i, g.transform, null, new Vector3(0.9f, 0.1f, 0.9f));
                t.transform.localPosition = step * i;
                AddNamed(t, i == 1 && first != null ? first : scriptPrefix + i);
                t.SetActive(false);
            }
        }

        // A unit: the companion NAME1 glides along the path and carries the unit NAME (weizload, a collider).
        static void Unit(string name, Vector3 at, int h, int a, int b, int c, int d, int s)
        {
            var companion = Obj(name + "1", null, at);
            var unit = Prim(PrimitiveType.Cube, name, companion.transform, null, new Vector3(0.6f, 0.6f, 0.6f));
            unit.transform.localPosition = Vector3.zero;
            Add<weizload>(unit, w => { w.H = h; w.A = a; w.B = b; w.C = c; w.D = d; w.S = s; });
        }
    }
}
