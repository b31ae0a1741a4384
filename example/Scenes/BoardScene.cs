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

            var canvas = Obj("Canvas");
            canvas.AddComponent<RectTransform>();
            canvas.AddComponent<Canvas>();
            var field = Obj("InputField", canvas.transform);
            field.AddComponent<RectTransform>();
            field.AddComponent<InputField>();
            Add<文本>(field, t =>
            {
                t.yid = new Vector3[13]; t.move = new bool[13];
                t.招式攻击坐标记录 = new Vector3[1000]; t.damagel = new string[1000];
                t.k = 1;
            });
            var text1 = Obj("Text1", canvas.transform);
            text1.AddComponent<RectTransform>();
            text1.AddComponent<Text>();

            Unit("Zorua", Cell(0, 0, 0), 95, 60, 40, 75, 40, 95);
            Unit("Sylveon", Cell(-3, 0, 3), 95, 65, 65, 110, 130, 60);
            Unit("Articuno", Cell(3, 0, -3), 90, 85, 100, 95, 125, 85);
        }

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
