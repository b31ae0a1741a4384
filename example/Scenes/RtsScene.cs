/*
 * Builds the real-time strategy scene. Build first resets FrameSelection's static flags and sets
 * up the camera and canvas. It then fills an inactive Prefabs root with templates (minimap copy,
 * HP bar, route line, shell, mortar, bullet, fan) before any unit, because Unit and Marks read
 * those templates from static fields. Unit makes a team cube with turret, range trigger, movement,
 * marks and attack arms. Base makes a producing base that clones a template unit, and Units, the
 * units verb, prints state, reading private fields through Field by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Build;

namespace Scenes
{
    // The real-time strategy scene: a top-down orthographic camera (27 px a world unit: world (x,0,z) is at
    // screen (960+27x, 540+27z)), the ground `Plane`, two teams in three rows (z 0: straight shooters, z -12:
    // a parabolic shooter, z 12: a fan unit; Red4 alone), a base per team, the homing tower firing at Red4 and the `Gizmo` drag handle.
    public static class RtsScene
    {
        /// <summary>
        /// Statics set by Build and read by Label, Shot, Marks and Unit, so they must be assigned
        /// before those helpers run.
        /// </summary>
        static Transform prefabs;
        static GameObject canvas, mini, hp, fan;
        static LineRenderer route;
        static GameObject shell, mortar;
        /// <summary>
        /// The straight-shot setup shared by BlueUnit's template, Blue1 and Red1.
        /// </summary>
        static readonly Action<Move_IFA_AI> Straight = u => { u.直线 = true; u.GoSpeed = 20; u.AttackTime = 1; };

        public static void Build()
        {
            // Static flags, reset on every build so no earlier state carries over.
            FrameSelection.end = false; FrameSelection.DragUnityMouse = false;
            var cam = MainCamera(new Vector3(0, 50, 0), new Vector3(90, 0, 0));
            cam.orthographic = true; cam.orthographicSize = 20;
            // 1 << 2 is 4 and 1 << 22 is 4194304; the inverted mask drops only those two layers.
            cam.cullingMask = ~(1 << 2 | 1 << 22); // range triggers (Ignore Raycast) and minimap copies unseen

            canvas = Ui("Canvas");
            canvas.AddComponent<Canvas>();
            var time = Label("Time", ""); var win = Label("Win", "胜利"); var lose = Label("Lose", "失败"); var hello = Label("问好", "?");
            var mode = Ui("Mode", canvas.transform);
            var dd = mode.AddComponent<Dropdown>();
            dd.AddOptions(new List<string> { "自由", "攻击", "停火" });
            var caption = Ui("Label", mode.transform);
            dd.captionText = caption.AddComponent<Text>();
            Add<FrameSelection>(cam.gameObject, f => { f.ui = time; f.UI = mode; f.rectMat = new Material(Shader.Find("Sprites/Default")); f.style = new GUIStyle(); });

            // The plane is 80 by 80 units. Orthographic size 20 shows 40 units over 1080 pixels,
            // which gives the 27 pixels a unit in the class comment.
            Prim(PrimitiveType.Plane, "Plane", null, Vector3.zero, new Vector3(8, 1, 8));

            // Templates (prefabs) under an inactive root: clones of them come out active.
            prefabs = Obj("Prefabs").transform;
            prefabs.gameObject.SetActive(false);
            mini = Prim(PrimitiveType.Cube, "Mini", prefabs);
            // DestroyImmediate removes the collider at once, so every copy of Mini is made without
            // one.
            UnityEngine.Object.DestroyImmediate(mini.GetComponent<Collider>());
            hp = Ui("HP", prefabs);
            hp.AddComponent<Slider>();
            foreach (var n in new[] { "Background", "Fill" }) { var c = Ui(n, hp.transform); c.AddComponent<Image>(); }
            route = Obj("Route", prefabs).AddComponent<LineRenderer>();
            // Shell flies without gravity, Mortar falls under it.
            shell = Shot("Shell", false); mortar = Shot("Mortar", true);
            var bullet = Prim(PrimitiveType.Sphere, "Bullet", prefabs, null, new Vector3(0.3f, 0.3f, 0.3f));
            Add<Rigidbody>(bullet, r => r.useGravity = false);
            bullet.AddComponent<BulletFollow>();
            // The fan: its root looks at the enemy, the blade (child 0's child 0) sweeps 150..210 deg and hurts what it touches.
            fan = Obj("Fan", prefabs);
            var pivot = Obj("扇形", fan.transform); pivot.transform.localEulerAngles = new Vector3(0, 180, 0);
            var blade = Obj("刃", pivot.transform); blade.transform.localEulerAngles = new Vector3(0, 180, 0);
            blade.layer = 2;
            // Centred 0.5 ahead with depth 1, the trigger reaches from the blade's pivot to 1 unit
            // forward. The two 180 degree yaws add up to a full turn, so at rest it faces the
            // root's forward.
            Add<BoxCollider>(blade, b => { b.isTrigger = true; b.center = new Vector3(0, 0, 0.5f); b.size = new Vector3(0.1f, 1, 1); });
            blade.AddComponent<Touch_IFA_AI>();

            // Template units, cloned later by each base's Home_Produce.
            var blueUnit = Unit("BlueUnit", 0, Vector3.zero, prefabs, 20, Straight);
            var redUnit = Unit("RedUnit", 1, Vector3.zero, prefabs, 10, null);

            Unit("Blue1", 0, new Vector3(0, 0.5f, 0), null, 20, Straight);
            Unit("Red1", 1, new Vector3(10, 0.5f, 0), null, 10, Straight);
            Unit("Blue2", 0, new Vector3(0, 0.5f, -12), null, 30, u => { u.抛物线 = true; u.GoSpeed = 20; u.AttackTime = 1; });
            Unit("Red2", 1, new Vector3(10, 0.5f, -12), null, 10, null);
            Unit("Blue3", 0, new Vector3(0, 0.5f, 12), null, 20, u => { u.扇形 = true; u.扇形区域 = fan; u.扇形大小 = 5; });
            Unit("Red3", 1, new Vector3(10, 0.5f, 12), null, 10, null);
            // Must exist before the tower, whose GameObject.Find by name looks it up.
            Unit("Red4", 1, new Vector3(-22, 0.5f, -16), null, 10, null);

            // The blue base gets the Lose label and the red base gets Win.
            Base("Base0", 0, new Vector3(-30, 0.5f, 16), new Vector3(-26, 0.5f, 16), blueUnit, lose, hello);
            Base("Base1", 1, new Vector3(30, 0.5f, 16), new Vector3(26, 0.5f, 16), redUnit, win, hello);

            var tower = Obj("Tower", null, new Vector3(-30, 0.5f, -16));
            tower.AddComponent<MeshRenderer>();
            Add<FireFollow>(tower, f => { f.Emery = GameObject.Find("Red4"); f.Bullet = bullet; });

            var gizmo = Obj("Gizmo", null, new Vector3(-15, 0.5f, -8));
            gizmo.AddComponent<MeshRenderer>();
            var handle = Prim(PrimitiveType.Cube, "X", gizmo.transform, null, new Vector3(2, 0.3f, 0.3f));
            handle.transform.localPosition = new Vector3(1.5f, 0, 0);
            // The handle sits 1.5 units along local x and is 2 long, so it spans x 0.5 to 2.5 from
            // the gizmo.
            Add<zuob>(handle, z => { z.myDirection = axisPostion.x_dir; z.target = gizmo; });

            Host.Verbs["units"] = Units;
        }

        static GameObject Label(string name, string text)
        {
            // Needs canvas assigned first; the label starts hidden.
            var go = Ui(name, canvas.transform);
            go.AddComponent<Text>().text = text;
            go.SetActive(false);
            return go;
        }

        static GameObject Shot(string name, bool gravity)
        {
            var s = Prim(PrimitiveType.Sphere, name, prefabs, null, new Vector3(0.5f, 0.5f, 0.5f));
            s.GetComponent<Collider>().isTrigger = true;
            Add<Rigidbody>(s, r => r.useGravity = gravity);
            s.AddComponent<DestroyController>();
            return s;
        }

        /// <summary>
        /// Team 0 is blue; any other number is red.
        /// </summary>
        static Color TeamColor(int team) { return team == 0 ? new Color(0.2f, 0.4f, 1f) : new Color(1f, 0.2f, 0.2f); }

        // Reflect_Camera's copy, HP bar and ring; Attributes_All D 30, C as given.
        static void Marks(GameObject go, int c)
        {
            var ringGo = Obj("Ring", go.transform);
            // Just below the cube's centre, and hidden until shown.
            ringGo.transform.localPosition = new Vector3(0, -0.45f, 0);
            ringGo.AddComponent<MeshRenderer>();
            ringGo.SetActive(false);
            Add<Reflect_Camera>(go, r => { r.Save = mini; r.hp = hp; r.Canvas = canvas; r.round = ringGo; r.xOffset = 40; r.yOffset = 30; });
            var a = go.GetComponent<Attributes_All>(); // added with Reflect_Camera
            // C comes from the caller; bases pass 0.
            a.D = 30; a.C = c;
        }

        // A unit on layer 20: child 0 a renderer (its turret), child 1 the Attack_Range trigger (radius 10), child 2 the ring.
        static GameObject Unit(string name, int team, Vector3 at, Transform parent, int c, Action<Move_IFA_AI> arms)
        {
            var u = Prim(PrimitiveType.Cube, name, parent, null);
            // Prim gets no position, so at is set as local position, relative to parent when one
            // is given.
            u.transform.localPosition = at;
            u.layer = 20;
            // Renderer.material gives each unit its own material instance, so the colour change
            // affects only this unit.
            u.GetComponent<Renderer>().material.color = TeamColor(team);
            // Created in this order so Turret is child 0 and Range child 1; Marks, called later,
            // adds Ring as child 2.
            Obj("Turret", u.transform, null).AddComponent<MeshRenderer>();
            var range = Obj("Range", u.transform);
            range.transform.localPosition = Vector3.zero;
            range.layer = 2;
            Add<SphereCollider>(range, s => { s.isTrigger = true; s.radius = 10; });
            range.AddComponent<Attack_Range>();
            Add<Move_All>(u, m => { m.line = route; m.teamNumber = team; });
            // A Rigidbody must already be on the unit by this line, or GetComponent returns null
            // and this throws.
            u.GetComponent<Rigidbody>().useGravity = false;
            Marks(u, c);
            // arms runs after the shot templates are set, so it can override them; a null arms
            // leaves the component's defaults.
            Add<Move_IFA_AI>(u, a => { a.go1 = shell; a.go2 = mortar; arms?.Invoke(a); });
            return u;
        }

        static void Base(string name, int team, Vector3 at, Vector3 rally, GameObject unit, GameObject ui, GameObject hello)
        {
            var b = Prim(PrimitiveType.Cube, name, null, at, new Vector3(2, 1, 2));
            b.layer = 24;
            b.GetComponent<Collider>().isTrigger = true; // units come out of its middle
            b.GetComponent<Renderer>().material.color = TeamColor(team);
            Marks(b, 0);
            b.AddComponent<NavMeshAgent>(); // shooters read their enemy's agent velocity, bases' too
            // Set after Marks, so this 60 overrides whatever Marks left.
            b.GetComponent<Attributes_All>().生命 = 60;
            Add<Home_Produce>(b, h => { h.needGameObject = unit; h.needTime = 5; h.teamNumber = team; h.attackPosition = rally; h.ui = ui; h.问好 = hello; });
        }

        /// <summary>
        /// Reads a non-public instance field declared on the object's runtime type; private fields
        /// of base classes are not found, and an unknown name throws.
        /// </summary>
        static object Field(object o, string name) { return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }

        // units [PREFIX]: time, pause and selection, then each unit and base (as FrameSelection lists them) and each shot in flight.
        static void Units(string prefix)
        {
            var fs = Camera.main.GetComponent<FrameSelection>();
            var lines = new List<string>();
            // Skips null entries, which include destroyed units.
            foreach (var go in fs.SaveGameObject.Where(g => g != null))
            {
                var rc = go.GetComponent<Reflect_Camera>();
                string s = go.name + " pos=" + Host.V(go.transform.position) + " hp=" + Host.N(go.GetComponent<Attributes_All>().生命) + " sel=" + rc.self + " mode=" + rc.Mode;
                var m = go.GetComponent<Move_All>();
                if (m != null)
                {
                    s += " target=" + Host.V(m.target) + " emery=" + (m.Emery != null ? m.Emery.name : "-");
                    var ai = go.GetComponent<Move_IFA_AI>();
                    // The timer is printed only when non-zero.
                    if (ai.t != 0) s += " t=" + Host.N(ai.t);
                    if (m.isPath)
                    {
                        var line = (LineRenderer)Field(m, "routeLine");
                        // Route points are joined with no separator.
                        s += " route=" + string.Join("", Enumerable.Range(0, line.positionCount).Select(i => Host.V(line.GetPosition(i))));
                    }
                }
                var h = go.GetComponent<Home_Produce>();
                if (h != null) s += " rally=" + Host.V(h.attackPosition);
                var copy = (GameObject)Field(rc, "Reflect"); var bar = (GameObject)Field(rc, "Usehp");
                // The bar is read only when the copy exists.
                if (copy != null) s += " copy=" + Host.V(copy.transform.position) + " bar=" + Host.N(bar.GetComponent<Slider>().value) + "@" + Host.V(bar.transform.position);
                lines.Add(s);
            }
            // FindObjectsOfType skips inactive objects, so the shot templates under Prefabs are
            // not listed.
            foreach (var r in UnityEngine.Object.FindObjectsOfType<Rigidbody>())
                if (r.GetComponent<DestroyController>() != null || r.GetComponent<BulletFollow>() != null)
                    lines.Add(r.name + " pos=" + Host.V(r.transform.position) + " vel=" + Host.V(r.velocity));
            // The summary line is printed only when no prefix is given.
            if (string.IsNullOrEmpty(prefix))
                Console.WriteLine("time=" + Host.N(fs.time) + " timeScale=" + Host.N(Time.timeScale) + " end=" + FrameSelection.end + " drag=" + FrameSelection.DragUnityMouse
                    + " copies=" + UnityEngine.Object.FindObjectsOfType<MeshRenderer>().Count(r => r.gameObject.layer == 22) + " bars=" + UnityEngine.Object.FindObjectsOfType<Slider>().Length
                    + " selected=" + string.Join(",", fs.UseSaveGameObject.Where(g => g != null).Select(g => g.name)));
            // Filters by name start, so "Blue" keeps lines for Blue1, Blue2, Blue3 and any other
            // object whose name begins with Blue.
            foreach (var l in lines) if (string.IsNullOrEmpty(prefix) || l.StartsWith(prefix)) Console.WriteLine(l);
        }
    }
}
