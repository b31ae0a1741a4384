/*
 * Builds a showcase scene of character controllers, camera rigs, facing and spinning objects,
 * colour and particle effects, an IK gate, a pooled shooter and a magic circle. The main camera
 * sits under the Cube rig, and the fox's FCC emitter is tied to the fox and its yaw pivot GO. The
 * emitter's beam and IceStart, and the shooter's bullet, are templates placed under Templates,
 * which is deactivated only as the last step, after every component holding them is configured.
 * Emit and Info are registered as the emit and info console verbs; Particles is a helper for the
 * four attractors.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

namespace Scenes
{
    // Character controllers, the FCC emitter, cameras and small effects. The camera rig `Cube` (viw) looks along +z
    // at the fox `IFA` that `GO` follows; the shooter `Player` and the magic circle's `Rune` sit below, at y -30.
    public static class MoversScene
    {
        public static void Build()
        {
            var cube = Obj("Cube", null, new Vector3(1, 2, 3));
            cube.transform.eulerAngles = new Vector3(10, 0, 0);
            // The camera reparented below with worldPositionStays false takes this cube's pose
            // exactly: position (1, 2, 3), pitched 10 degrees.
            Add<viw>(cube, v => { v.big = 20; v.small = 5; });
            var cam = MainCamera(Vector3.zero, Vector3.zero);
            cam.transform.SetParent(cube.transform, false);
            cam.gameObject.AddComponent<EnableCameraDepthInForward>();
            // The Camera is added inside the callback, so this object gets its own orthographic
            // camera 50 units up.
            Add<Camera_Small>(Obj("SmallCamera", null, new Vector3(0, 50, 15)), c => c.gameObject.AddComponent<Camera>().orthographic = true);

            // The centre at y -0.5 and height 1 put the top face at y 0, the height the fox stands
            // on.
            Prim(PrimitiveType.Cube, "Ground", null, new Vector3(0, -0.5f, 20), new Vector3(100, 1, 60));
            Obj("MC", null, new Vector3(0, 1, 0));
            Add<LineRenderer>(Obj("Line"));
            var templates = Obj("Templates");

            // The fox, its yaw pivot GO (right button turns it) and the FCC emitter above it.
            var fox = Obj("IFA", null, new Vector3(0, 0, 15));
            Add<IFAMove>(fox, m => m.anim = fox.AddComponent<Animator>());
            // GO starts at the fox's position, (0, 0, 15); withQuick then ties it to the fox.
            var go = Obj("GO", null, fox.transform.position);
            Add<withQuick>(go, w => w.father = fox.transform);
            Add<CameraPark>(go, c => { c.HorizontalSpeed = 1; c.rotateSpace = Space.World; });
            var beam = Obj("Beam", templates.transform);
            beam.AddComponent<LineRenderer>();
            var iceStart = Prim(PrimitiveType.Cube, "IceStart", templates.transform);
            var canvas = Ui("Canvas");
            canvas.AddComponent<Canvas>();
            var iceText = Ui("IceText", canvas.transform);
            var label = Ui("Text", iceText.transform);
            // The InputField's text component is the Text on its child, so typed text shows on
            // that child.
            iceText.AddComponent<InputField>().textComponent = label.AddComponent<Text>();
            iceText.SetActive(false);
            Add<FCCwith>(Obj("FCC"), f =>
            {
                f.father = fox.transform; f.with = new Vector3(0, 2, 0); f.rotateSpace = Space.Self; f.AngleSpeed = 90;
                // The FCC gets the beam and IceStart templates, the hidden IceText, the fox's
                // pivot GO and a new SetPoint.
                f.SetLine = beam; f.IceText = iceText; f.IceStart = iceStart; f.Go = go; f.SetPoint = Obj("SetPoint");
            });

            // Hex-key characters.
            var braixen = Obj("Braixen", null, new Vector3(-10, 0, 15));
            Add<BraixenControll>(braixen, b => b.anim = braixen.AddComponent<Animator>());
            var snivy = Prim(PrimitiveType.Sphere, "Snivy", null, new Vector3(10, 0.5f, 15));
            snivy.AddComponent<Rigidbody>();
            Add<SnivyMove>(snivy, s => s.speedmax = 5);
            Obj("Unity-chan", null, new Vector3(5, 0, 25));
            Prim(PrimitiveType.Cube, "Rock", null, new Vector3(6, 1, 25), new Vector3(2, 2, 2));

            // Followers and the other camera controls.
            Add<with>(Obj("Follower", null, new Vector3(10, 8, 5)), w => { w.father = snivy.transform; w.otherwith = new Vector3(0, 5, -10); w.镜头跟随速度 = 5; });
            Add<LookRotate>(Obj("Pivot"), l => l.father = braixen);
            Add<ces>(Obj("Ces"), c => c.rotateSpace = Space.World);
            Obj("Viww").AddComponent<viww>();
            // Pitched 90 degrees, so this rig looks straight down from 20 units over z 15, with
            // the same big and small values as Cube's viw.
            Add<viwdown>(Obj("Viwdown", null, new Vector3(0, 20, 15)), v => { v.big = 20; v.small = 5; v.transform.eulerAngles = new Vector3(90, 0, 0); });
            var slider = Ui("Slider", canvas.transform);
            Add<Slider>(slider, s => { s.minValue = 1; s.maxValue = 3; });
            // The slider's 1 to 3 range is read by Viewbs on the canvas.
            Add<Viewbs>(canvas, v => v.tiao = slider.GetComponent<Slider>());

            // Facing and spinning.
            Obj("Billboard", null, new Vector3(-5, 0, 20)).AddComponent<CameraFacing>();
            Add<lookat>(Obj("Looker", null, new Vector3(0, 0, 20)), l => l.target = GameObject.Find("Unity-chan"));
            Add<CylinderRotation>(Obj("Cylinder"), c => c.rotatespeed = 90);
            Add<SunRotate>(Obj("Sun"), s => s.speed = 10);
            Add<TweenTransform>(Obj("Turner"), t => t.RotateSpeed = 45);

            // Effects: vertex colours, the four attractors (step 25 * 0.02 = 0.5) and the probes.
            var mesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(1, 0, 0), new Vector3(0, 2, 0) } };
            foreach (var n in new[] { "Colored", "Rainbow" })
            {
                var o = Obj(n, null, new Vector3(0, 6, 0));
                o.AddComponent<MeshFilter>().sharedMesh = mesh;
                o.AddComponent<MeshRenderer>();
            }
            // GameObject.Find returns one match per name, so Colored and Rainbow must stay the
            // only objects with these names.
            GameObject.Find("Colored").AddComponent<ColorChanger>();
            GameObject.Find("Rainbow").AddComponent<ColorChangerVertex>();
            var target = Obj("Target", null, new Vector3(0, 10, 0));
            Add<particleAttractorLinear>(Particles("Linear"), p => { p.speed = 25; p.target = target.transform; });
            Add<particleAttractorSpherical>(Particles("Spherical"), p => { p.speed = 25; p.target = target.transform; });
            Add<particleAttractorMove>(Particles("Move"), p => { p.speed = 25; p.target = target.transform; });
            // The only attractor without a target.
            Add<particleAttractorSelf>(Particles("Self"), p => p.speed = 25);
            Obj("Probe").AddComponent<ReflectionProbe>().gameObject.AddComponent<RealtimeReflection>();
            Obj("Probe1").AddComponent<ReflectionProbe>().gameObject.AddComponent<RealtimeReflection1>();

            // The gate: Return turns on Game, whose fox looks at GO by IK.
            var game = Obj("Game");
            var ikFox = Obj("Fox", game.transform);
            Add<FoxAnim>(ikFox, f => f.anim = ikFox.AddComponent<Animator>());
            // Deactivated after FoxAnim is configured; Enter gets the inactive Game to switch on.
            game.SetActive(false);
            Add<Enter>(Obj("Gate"), e => e.game = game);

            // The shooter: bullets fly up to Wall (which logs its collisions) and go back to the pool.
            Obj("Pool").AddComponent<ObjectPool>();
            var bullet = Prim(PrimitiveType.Sphere, "Bullet", templates.transform, null, new Vector3(0.2f, 0.2f, 0.2f));
            bullet.AddComponent<Rigidbody>().useGravity = false;
            // Recycle sends copies back to the pool.
            bullet.AddComponent<Recycle>();
            var player = Obj("Player", null, new Vector3(0, -30, 0));
            Add<PlayerCharacter>(player, p => { p.fastSpeed = 5; p.slowSpeed = 2; p.bullet = bullet; p.bulletSpeed = 20; });
            player.AddComponent<PlayerController>();
            // Ten units above the Player at y -30, and 40 wide.
            Add<FCC_AutoAI>(Prim(PrimitiveType.Cube, "Wall", null, new Vector3(0, -20, 0), new Vector3(40, 1, 1)));

            // The magic circle: Player/Magic casts its ray along +z; Rune (x 3..5) takes it.
            var magic = Obj("Magic", player.transform);
            magic.AddComponent<MeshRenderer>();
            var ray = magic.AddComponent<RayTrace>();
            // The ray comes from Player/Magic, so the Rune's position is relative to the Player's
            // y -30.
            Add<MagicCircle>(Prim(PrimitiveType.Cube, "Rune", null, new Vector3(4, -30, 10), new Vector3(2, 2, 1)), m => m.rayTrace = ray);

            Obj("Control").AddComponent<control>();
            Obj("Test").AddComponent<test>();
            Obj("Settings").AddComponent<Set60Fps>();
            // Last, after every component that keeps a template has its reference.
            templates.SetActive(false);

            Host.Verbs["emit"] = Emit;
            Host.Verbs["info"] = Info;
        }

        /// <summary>
        /// State names Info tests on animator layer 0. When none match, FirstOrDefault gives null,
        /// which prints as nothing after "state=".
        /// </summary>
        static readonly string[] States = { "Female Walk", "Orc Idle", "Fox_Attack_Paws", "Fox_Attack_Tail", "Fox_Somersault", "Fox_Jump" };

        static GameObject Particles(string name)
        {
            // Returns the new object, not the ParticleSystem, so Add can put an attractor on it.
            return Obj(name).AddComponent<ParticleSystem>().gameObject;
        }

        // emit NAME X Y Z: the particle system NAME holds one live particle at (X, Y, Z).
        static void Emit(string rest)
        {
            // Split on single spaces, so it needs exactly a name and three numbers; with fewer
            // fields the indexing throws.
            var p = rest.Split(' ');
            var ps = Host.Find(p[0])?.GetComponent<ParticleSystem>();
            // The ?. calls skip the object when it is not found or has no ParticleSystem. The
            // one-element array with count 1 sets the system's live particles to this one, lasting
            // 5 seconds.
            ps?.SetParticles(new[] { new ParticleSystem.Particle { position = new Vector3(Host.F(p[1]), Host.F(p[2]), Host.F(p[3])), remainingLifetime = 5 } }, 1);
        }

        // info NAME: what the scripts set on NAME beside its transform (animator, body, camera, line, colours, particles).
        static void Info(string name)
        {
            var go = Host.Find(name);
            if (go == null) return;
            // The base description is followed by the global time scale and target frame rate, the
            // same for every object.
            string s = Host.Describe(go) + " timeScale=" + Host.N(Time.timeScale) + " fps=" + Application.targetFrameRate;
            var a = go.GetComponent<Animator>();
            if (a != null) s += " state=" + States.FirstOrDefault(n => a.GetCurrentAnimatorStateInfo(0).IsName(n)) + " Forward=" + Host.N(a.GetFloat("Forward")) + " Right=" + Host.N(a.GetFloat("Right"))
                + " lookAt=" + Host.V(a.lookAtPositionInternal) + "@" + Host.N(a.lookAtWeightInternal);
            var rb = go.GetComponent<Rigidbody>();
            if (rb != null) s += " velocity=" + Host.V(rb.velocity) + " gravity=" + rb.useGravity;
            // GetComponentInChildren also searches children, so asking about Cube reports its
            // child main camera.
            var cam = go.GetComponentInChildren<Camera>();
            if (cam != null) s += " fov=" + Host.N(cam.fieldOfView) + " size=" + Host.N(cam.orthographicSize) + " depth=" + cam.depthTextureMode;
            var line = go.GetComponent<LineRenderer>();
            // Prints the line's first two points only.
            if (line != null) s += " line=" + Host.V(line.GetPosition(0)) + "-" + Host.V(line.GetPosition(1));
            var r = go.GetComponent<MeshRenderer>();
            if (r != null) s += " alpha=" + Host.N(r.material.color.a);
            var mf = go.GetComponent<MeshFilter>();
            // An empty colours array prints nothing after "colors=".
            if (mf != null && mf.sharedMesh != null) s += " colors=" + string.Join(" ", mf.sharedMesh.colors.Select(c => "(" + Host.N(c.r) + "," + Host.N(c.g) + "," + Host.N(c.b) + ")"));
            var ps = go.GetComponent<ParticleSystem>();
            if (ps != null)
            {
                // Sized to the current count, so only live particles are read.
                var parts = new ParticleSystem.Particle[ps.particleCount];
                ps.GetParticles(parts);
                s += " particles=" + string.Join(" ", parts.Select(p => Host.V(p.position)));
            }
            var probe = go.GetComponent<ReflectionProbe>();
            if (probe != null) s += " renders=" + probe.renderCountInternal;
            Console.WriteLine(s);
        }
    }
}
