/*
 * Builds the whole laser scene in one pass. An inactive Prefabs holder takes every template (save,
 * hp, bullet, the four beam types, route line, ice), and the objects that use them are wired to
 * them through the Add callbacks. The unit IFA carries the attributes, the UI updaters and the
 * beams. A second unit, Player, is driven by the mode Dropdown. Enemy2 and then Enemy1 are chained
 * through two aiSave stages. Two console verbs, blocks and camera, are registered for inspecting
 * ice objects and zoom.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

namespace Scenes
{
    // The laser scene: the unit with its beams, six mirrors, a lens, ice from equations, enemies and the camera rig.
    // Mirror1 at (6,0.5,0) turns a beam going +x toward Enemy2 at (6,0.5,6); the lens at (-6,0.5,0) stands at 45 degrees.
    // The standing beam (IFA_HitLine) at (-6,0.3,4) goes south through the lens and west off Mirror2 to Target.
    // The camera looks straight down from above (orthographic, size 10): world (x, z) is screen (960 + 54x, 540 + 54z).
    public static class LaserScene
    {
        /// <summary>
        /// One equation per ice template: the loop at the end gives Ice i the string Equations[i],
        /// so Ice0 and Ice1 both get "y=0". The array needs at least ten entries, or that loop
        /// throws.
        /// </summary>
        static readonly string[] Equations = { "y=0", "y=0", "y=x", "y=-x", "y=x*x/5", "y=-x*x/5", "y=x/2", "y=-x/2", "y=1", "y=-1" };

        public static void Build()
        {
            // Screen (960, 540) maps by the class comment's formula to world x 0, z 0, the unit's
            // spot.
            Input.SetMousePosition(new Vector3(960, 540, 0));
            var prefabs = Obj("Prefabs"); // templates: active children of an inactive root, as prefabs are
            // Deactivated after creation, so every child made under it later is inactive in the
            // hierarchy and runs no Update until copied out.
            prefabs.SetActive(false);
            // blocks NAME: an ice object's (or template's) blocks as local (x, z) pairs.
            Host.Verbs["blocks"] = name =>
            {
                // GameObject.Find only finds active objects, so templates under the inactive
                // Prefabs are looked up as its direct children instead.
                var go = GameObject.Find(name) ?? prefabs.transform.Find(name)?.gameObject;
                if (go == null) { System.Console.WriteLine("no object " + name); return; }
                string s = name + " at " + Host.V(go.transform.position) + " blocks:";
                // Only direct children named IceBlock are listed, as local x and z; their y is
                // dropped.
                foreach (Transform b in go.transform) if (b.name == "IceBlock") s += " (" + Host.N(b.localPosition.x) + "," + Host.N(b.localPosition.z) + ")";
                System.Console.WriteLine(s);
            };
            var canvas = Ui("Canvas", null);
            canvas.AddComponent<Canvas>();

            var rig = Obj("Rig");
            // Height 30, pitched 90 degrees to look straight down; the rig reparenting keeps this
            // world pose because worldPositionStays is true.
            var cam = MainCamera(new Vector3(0, 30, 0), new Vector3(90, 0, 0));
            cam.transform.SetParent(rig.transform, true);
            // Orthographic size 10 shows 20 world units over the screen height, so 1080 / 20 = 54
            // pixels a unit, the factor in the class comment.
            cam.orthographic = true; cam.orthographicSize = 10;
            // camera: the rig's zoom (the main camera's orthographic size and the rig's scale).
            Host.Verbs["camera"] = _ => System.Console.WriteLine("size=" + Host.N(cam.orthographicSize) + " scale=" + Host.V(rig.transform.localScale));
            var ui = Ui("花费时间", canvas.transform); ui.AddComponent<Text>(); ui.SetActive(false);
            var sel = Add<FrameSelection>(cam.gameObject, f => { f.ui = ui; f.rectMat = new Material(Shader.Find("Standard")); });

            // A Unity plane is 10 by 10 units, so scale 10 makes the ground 100 by 100, centred on
            // the origin.
            Prim(PrimitiveType.Plane, "Plane", null, Vector3.zero, new Vector3(10, 1, 10));
            var unityMouse = Obj("UnityMouse");
            var gizmos = new GameObject[6];
            // The order of these names must match the assignments to UnityMouse_X through
            // UnityMouse_ZY below, index 0 to 5.
            string[] gn = { "X", "XY", "XZ", "Y", "Z", "ZY" };
            for (int i = 0; i < 6; i++) gizmos[i] = Obj("UnityMouse_" + gn[i], unityMouse.transform);
            var ifaInfo = Ui("ifa", canvas.transform); ifaInfo.AddComponent<Text>().text = "ifa"; ifaInfo.SetActive(false);
            Add<Cimera_IFA_ALL>(rig, c =>
            {
                c.HorizontalSpeed = 3;
                c.UnityMouse_X = gizmos[0]; c.UnityMouse_XY = gizmos[1]; c.UnityMouse_XZ = gizmos[2];
                c.UnityMouse_Y = gizmos[3]; c.UnityMouse_Z = gizmos[4]; c.UnityMouse_ZY = gizmos[5]; c.ifa = ifaInfo;
            });

            // The unit: IFA is its body (layer 20, selected), look and the route line's template beside it.
            var unit = Obj("Unit", null, new Vector3(0, 0.5f, 0));
            var ifa = Prim(PrimitiveType.Cube, "IFA", unit.transform, new Vector3(0, 0.5f, 0));
            // Layer 20 is shared with Target and both enemies, and it is one of the bits in the
            // standing beam's mask.
            ifa.layer = 20;
            var lose = Ui("Lose", canvas.transform); lose.AddComponent<Text>().text = "Lose"; lose.SetActive(false);
            var win = Ui("Win", canvas.transform); win.AddComponent<Text>().text = "Win"; win.SetActive(false);
            Add<Attributes_IFA_ALL>(ifa, a => { a.能量 = 10050; a.生命 = 261; a.H = 261; a.Lose = lose; a.Win = win; });
            var round = Obj("round", ifa.transform); round.SetActive(false);
            // Save and hp are templates under Prefabs; hp gets the Background and Fill images its
            // Slider is built from.
            var save = Obj("Save", prefabs.transform); save.AddComponent<MeshRenderer>();
            var hp = Ui("hp", prefabs.transform); hp.AddComponent<Slider>();
            Ui("Background", hp.transform).AddComponent<Image>(); Ui("Fill", hp.transform).AddComponent<Image>();
            Add<Reflect_Camera>(ifa, r => { r.Save = save; r.hp = hp; r.Canvas = canvas; r.round = round; r.self = true; });

            var info = Ui("战略信息", canvas.transform);
            info.AddComponent<Text>();
            Add<UiUpdate>(info, u => { u.player = ifa; u.战略信息 = true; });
            var score = Ui("分", canvas.transform);
            score.AddComponent<Text>();
            Add<UiUpdate>(score, u => { u.player = ifa; u.分 = true; });

            var bullet = Prim(PrimitiveType.Sphere, "Bullet", prefabs.transform, null, new Vector3(0.2f, 0.2f, 0.2f));
            bullet.AddComponent<Rigidbody>().useGravity = false;
            bullet.AddComponent<BulletFollow>();
            var follow = Obj("追踪", unit.transform, new Vector3(0, 2, 0));
            Add<FireFollow>(follow, f => f.Bullet = bullet);
            // Builds one beam template under Prefabs with a Line child and an inactive FX child.
            // Mode turns on exactly one flag: 0 hit, 1 ice, 2 directive, 3 interference; any other
            // value leaves all four false. It captures score, info, follow and ifa, all assigned
            // before its calls inside the Move_IFA_FCC callback.
            GameObject Beam(string name, int mode)
            {
                var b = Obj(name, prefabs.transform);
                var line = Obj("Line", b.transform);
                var fx = Obj("FX", b.transform); fx.SetActive(false);
                Add<Line_IFA>(b, l =>
                {
                    l.Line = line; l.FXef = fx; l.score = score; l.IFA = ifa; l.战略信息 = info; l.追踪 = follow;
                    l.isHit = mode == 0; l.isIce = mode == 1; l.isDirective = mode == 2; l.isInterference = mode == 3;
                });
                return b;
            }
            // One LineRenderer template shared by every mirror, by Player's Move_IFA_ALL and by
            // the unit's Move_IFA_FCC.
            var routeLine = Obj("RouteLine", prefabs.transform).AddComponent<LineRenderer>();

            var mirrors = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                // Mirror1 sits at (6, 0.5, 0); for i 1 to 5, x = -9 + 3i gives -6, -3, 0, 3, 6
                // along z -6, so Mirror2 is at (-6, 0.5, -6).
                var m = Prim(PrimitiveType.Cube, "Mirror" + (i + 1), null, i == 0 ? new Vector3(6, 0.5f, 0) : new Vector3(-9 + 3 * i, 0.5f, -6), new Vector3(2, 0.8f, 0.2f));
                m.transform.eulerAngles = new Vector3(0, -45, 0);
                // Layer 6 is in the standing beam's mask, so mirrors are among what it can hit.
                m.layer = 6;
                m.AddComponent<Rigidbody>().useGravity = false;
                var see = Obj("seeTarget", m.transform);
                Add<rigidbodyMirror>(m, r => { r.line = routeLine; r.seeTarget = see; });
                mirrors[i] = m;
            }
            var lens = Prim(PrimitiveType.Cube, "Lens", null, new Vector3(-6, 0.5f, 0), new Vector3(0.5f, 1, 4));
            lens.transform.eulerAngles = new Vector3(0, 45, 0);
            // Layer 7 is shared with the ice templates; the lens refracts at 1.5 against the ice's
            // 1.31.
            lens.layer = 7;
            lens.AddComponent<IFA_Light>().refractivity = 1.5f;
            // A standing beam (IFA_HitLine) north of the lens, low enough to pass under IFA: it crosses the lens, turns
            // west off Mirror2 and removes Target (layer 20).
            var beam = Obj("Beam", null, new Vector3(-6, 0.3f, 4));
            // Yaw 180 points the beam's forward along -z, toward the lens 4 units south.
            beam.transform.eulerAngles = new Vector3(0, 180, 0);
            var beamLine = Obj("Line", beam.transform);
            var beamFx = Obj("FX", beam.transform); beamFx.SetActive(false);
            // The mask adds bits 6, 7 and 20: 64 + 128 + 1048576 = 1048768, so mirrors, lens and
            // ice, and layer-20 objects count.
            Add<IFA_HitLine>(beam, h => { h.Line = beamLine; h.FXef = beamFx; h.mask = (1 << 6) | (1 << 7) | (1 << 20); });
            // Three units west of Mirror2, on the beam's westward leg.
            Prim(PrimitiveType.Cube, "Target", null, new Vector3(-9, 0.5f, -6)).layer = 20;

            var enemies = new GameObject[2];
            enemies[0] = Prim(PrimitiveType.Cube, "Enemy1", null, new Vector3(0, 0.5f, 8));
            enemies[1] = Prim(PrimitiveType.Cube, "Enemy2", null, new Vector3(6, 0.5f, 6));
            foreach (var e in enemies) { e.layer = 20; e.AddComponent<Attributes_All>(); }
            // Two stages: clearing Enemy2 opens Stage2, clearing Enemy1 there shows the time in Win.
            var stage2 = Obj("Stage2");
            // Stage2 is built first so Stage1 can name it as next; it is deactivated only after
            // its aiSave is configured.
            Add<aiSave>(stage2, a => { a.save = new[] { enemies[0] }; a.IFA = ifa; });
            stage2.SetActive(false);
            Add<aiSave>(Obj("Stage1"), a => { a.save = new[] { enemies[1] }; a.IFA = ifa; a.next = stage2; });

            // The player unit of the camera-mode scenes, with the mode Dropdown (FrameSelection's UI) wired to Change().
            Cimera_IFA_ALL.战略视角 = true;
            // These flags are static, so every one is set here and no value from an earlier build
            // carries over.
            Cimera_IFA_ALL.三维 = Cimera_IFA_ALL.切面 = Cimera_IFA_ALL.主视角 = Cimera_IFA_ALL.回合制 = false;
            var player = Prim(PrimitiveType.Cube, "Player", null, new Vector3(-8, 0.5f, 6));
            var mode = Ui("Mode", canvas.transform);
            var caption = Ui("Label", mode.transform).AddComponent<Text>();
            var drop = mode.AddComponent<Dropdown>();
            drop.captionText = caption;
            // The option order follows the five static camera flags set above.
            drop.AddOptions(new System.Collections.Generic.List<string> { "战略视角", "三维", "切面", "主视角", "回合制" });
            sel.UI = mode;
            Add<Attributes_IFA_ALL>(player, a => { a.S = 250; a.AngleSpeed = 360; a.生命 = 100; a.H = 100; a.Lose = lose; a.Win = win; });
            Add<Reflect_Camera>(player, r => { r.Save = save; r.hp = hp; r.Canvas = canvas; r.round = Obj("round", player.transform); r.self = true; });
            var pm = Add<Move_IFA_ALL>(player, m =>
            {
                m.Dropdown = mode; m.line = routeLine; m.GO = rig; m.MC = cam.gameObject;
                m.seeTarget = Obj("seeTarget", player.transform); m.look = Obj("look", player.transform);
            });
            // The listener ignores the chosen index and calls Change on every selection change.
            drop.onValueChanged.AddListener(_ => pm.Change());
            var basic = Ui("基本信息", canvas.transform); basic.AddComponent<Text>();
            Add<UiUpdate>(basic, u => { u.player = player; u.基本信息 = true; });
            var now = Ui("即时信息", canvas.transform); now.AddComponent<Text>();
            Add<UiUpdate>(now, u => { u.player = player; u.即时信息 = true; });

            var ice = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {
                ice[i] = Obj("Ice" + i, prefabs.transform);
                ice[i].layer = 7;
                ice[i].AddComponent<IFA_Light>().refractivity = 1.31f;
                // IceMark runs on the component Add returns, once for each template.
                Add<IFAIceMark>(ice[i], m => m.a = Equations[i]).IceMark();
            }
            var panel = Ui("IceEquationSet", canvas.transform);
            // Ten fields, F1 to F10, one for each ice template.
            for (int i = 0; i < 10; i++) Ui("F" + (i + 1), panel.transform).AddComponent<InputField>();
            panel.SetActive(false);
            var help = Ui("公式说明", canvas.transform); help.AddComponent<Text>().text = "y=f(x)"; help.SetActive(false);

            var setPoint = Obj("setPoint", null, new Vector3(0, 0.5f, 10));
            var look = Obj("look", unit.transform, new Vector3(0, 0.5f, 0));
            Add<Move_IFA_FCC>(unit, u =>
            {
                u.setPoint = setPoint; u.look = look; u.UnityMouse = unityMouse; u.line = routeLine; u.IFA = ifa; u.战略信息 = info;
                u.HitLine = Beam("HitLine", 0); u.IceLine = Beam("IceLine", 1);
                u.DirectiveLine = Beam("DirectiveLine", 2); u.InterferenceLine = Beam("InterferenceLine", 3);
                // The beam templates are made inside this callback; other holds only the help
                // text.
                u.rigidbodyMirror = mirrors; u.Ice = ice; u.IceEquationSet = panel; u.other = new[] { help };
            });
        }
    }
}
