/*
 * Assembles the squad scene in one pass, with objects made early passed into the components set up
 * later. The camera goes to CubeChoose and to each unit's movement component, and the route line
 * and projectile templates go to each unit. The local `unit` factory builds each cube with its
 * Look, See and Ring children and its movement and attack components; its `init` callback then
 * adjusts that unit's attack. Two team slots are filled only after the array exists, because those
 * units point at other entries of it.
 */
using System;
using UnityEngine;
using static Build;

namespace Scenes
{
    // The squad: a top-down orthographic camera (50 px a unit, world (0,0) at screen (100,100)) with CubeChoose,
    // ten units under `Team`, two enemies on layer 9 (selectable too: CubeChoose's `use` holds 12), the ground
    // `Plane`, a flyer with Do_IFA_NRTS and a stat block. Projectile templates sit under the inactive `Prefabs`.
    public static class SquadScene
    {
        public static void Build()
        {
            var cam = MainCamera(new Vector3(17.2f, 30, 8.8f), new Vector3(90, 0, 0));
            cam.orthographic = true; cam.orthographicSize = 10.8f;
            var choose = Add<CubeChoose>(cam.gameObject, c => c.rectMat = new Material(Shader.Find("Standard")));
            Prim(PrimitiveType.Plane, "Plane", null, new Vector3(15, 0, 8), new Vector3(5, 1, 5));

            var prefabs = Obj("Prefabs");
            prefabs.SetActive(false);
            var bullet = Shot("Bullet", prefabs.transform, false);
            var shell = Shot("Shell", prefabs.transform, true);
            var seed = Shot("Seed", prefabs.transform, true);
            var flak = Shot("Flak", prefabs.transform, true);
            var line = Add<LineRenderer>(Obj("Route", prefabs.transform));

            var team = Add<Team>(Obj("Team"), t =>
            {
                // Each of the ten groups gets 12 empty slots, the same length as the units array
                // given to CubeChoose.
                t.team0 = new GameObject[12]; t.team1 = new GameObject[12]; t.team2 = new GameObject[12]; t.team3 = new GameObject[12]; t.team4 = new GameObject[12];
                t.team5 = new GameObject[12]; t.team6 = new GameObject[12]; t.team7 = new GameObject[12]; t.team8 = new GameObject[12]; t.team9 = new GameObject[12];
            }).transform;
            var enemies = Obj("Enemies").transform;
            Func<string, Transform, float, float, Action<Attack_IFA_NRTT>, GameObject> unit = (name, parent, x, z, init) =>
            {
                // Height 0.5 rests a default one-unit cube on the Plane at height 0; x and z come
                // straight from the caller.
                var u = Prim(PrimitiveType.Cube, name, parent, new Vector3(x, 0.5f, z));
                var look = Obj("Look", u.transform, u.transform.position);
                if (parent == team) // an enemy's kinematic Rigidbody would carry a child trigger as its own
                {
                    var sight = Obj("Sight", look.transform, u.transform.position);
                    sight.layer = 2; // Ignore Raycast: clicks go through the sight sphere
                    Add<SphereCollider>(sight, s => { s.radius = 2; s.isTrigger = true; });
                    sight.AddComponent<EnterSee>();
                }
                var ring = Obj("Ring", u.transform, u.transform.position);
                ring.SetActive(false);
                // Every unit gets its own See object, made here at the unit's position, and they
                // all share one route line and one camera.
                Add<Move_IFA_NRTT>(u, m => { m.speed = 5; m.line = line; m.look = look; m.seeTarget = Obj("See", u.transform, u.transform.position); m.CtrlRound = ring; m.MC = cam.gameObject; });
                // init runs after the defaults are set, so it can replace them: Leafeon swaps go1
                // from the bullet to the seed.
                Add<Attack_IFA_NRTT>(u, a => { a.go1 = bullet; a.go2 = shell; a.go3 = flak; a.go4 = bullet; init?.Invoke(a); });
                return u;
            };
            var units = new[]
            {
                unit("Eevee", team, 0, 0, a => a.isIFA = true),
                unit("Jolteon", team, 4, 0, null),
                unit("Umbreon", team, 4, 14, a => a.key = KeyCode.G),
                unit("Sylveon", team, 14, 18, a => a.key = KeyCode.H),
                null, null,
                unit("Leafeon", team, 20, 2, a => { a.isLeafeon = true; a.go1 = seed; }),
                unit("Vaporeon", team, 8, 0, null),
                unit("Flareon", team, 12, 0, null),
                unit("Espeon", team, 16, 0, null),
                unit("Enemy1", enemies, 10, 8, null),
                unit("Enemy2", enemies, 29, 8, null),
            };
            // These two are built after the array so that IFAself can point at entries already in
            // it: units[2] is Umbreon and units[3] is Sylveon. The two nulls above only hold their
            // places.
            units[4] = unit("Ori", team, 0, 8, a => { a.isOri = true; a.IFA = true; a.IFAself = units[2]; });
            units[5] = unit("Glaceon", team, 10, 16, a => { a.isOri = true; a.IFA = true; a.IFAself = units[3]; });
            choose.use = units;
            // Indexes 10 and 11 are Enemy1 and Enemy2.
            foreach (var e in new[] { units[10], units[11] })
            {
                e.layer = 9;
                Add<Rigidbody>(e, r => r.isKinematic = true);
                Add<SixPower_IFA_NRTT>(e, s => s.SM = 100);
            }
            Obj("Wreck", Obj("Stats").transform, new Vector3(34, 0.5f, 18)).AddComponent<SixPower_IFA_NRTT>(); // SM 0: off at once

            var flyer = Prim(PrimitiveType.Sphere, "Flyer", null, new Vector3(30, 5, 18));
            // With gravity off, the flyer stays at height 5 until something else moves it.
            Add<Rigidbody>(flyer, r => r.useGravity = false);
            var pivot = Obj("GO", flyer.transform, flyer.transform.position);
            Add<Do_IFA_NRTS>(flyer, d => { d.GO = pivot; d.MC = cam.gameObject; });

            // The verb looks the object up by name and prints nothing when no object is found.
            Host.Verbs["velocity"] = n => { var go = Host.Find(n); if (go != null) Console.WriteLine(n + " velocity=" + Host.V(go.GetComponent<Rigidbody>().velocity)); };
        }

        // A projectile template: a small trigger sphere with DestroyController and a Rigidbody.
        static GameObject Shot(string name, Transform parent, bool gravity)
        {
            var s = Prim(PrimitiveType.Sphere, name, parent, null, new Vector3(0.2f, 0.2f, 0.2f));
            // As a trigger, the shot passes through what it touches and gets no collision
            // response.
            s.GetComponent<SphereCollider>().isTrigger = true;
            s.AddComponent<DestroyController>();
            // Only Bullet flies without gravity; Shell, Seed and Flak fall.
            Add<Rigidbody>(s, r => r.useGravity = gravity);
            return s;
        }
    }
}
