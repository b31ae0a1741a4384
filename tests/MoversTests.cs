/*
 * Drives the "movers" scene through scripted input and checks the resulting transforms,
 * velocities, animator states, camera settings, particles and spawned objects. Each test calls
 * Load first, so no state carries over from an earlier test. Run takes text commands such as key
 * presses, held keys, mouse drags, frame steps, slider moves and typed text, and the assertions
 * read the scene back through Get. The small helpers below only shorten those lookups.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Scene;

public class MoversTests
{
    /// <summary>
    /// Resolves the object by path through Get on each call, so the helper always sees the freshly
    /// loaded scene.
    /// </summary>
    static Animator Anim(string path) { return Get(path).GetComponent<Animator>(); }
    /// <summary>
    /// Checks layer 0 only and matches the state by name.
    /// </summary>
    static bool Playing(string path, string state) { return Anim(path).GetCurrentAnimatorStateInfo(0).IsName(state); }
    static Rigidbody Body(string path) { return Get(path).GetComponent<Rigidbody>(); }
    /// <summary>
    /// Reads the alpha value that the RayTrace component on Player/Magic exposes.
    /// </summary>
    static float Alpha() { return Get("Player/Magic").GetComponent<RayTrace>().MagicAlpha; }

    [Fact]
    public void BraixenFacesTheHeldHexKeysTurnedByGoYaw()
    {
        Load("movers");
        Run("down D");
        // Holding D alone faces Braixen to 90 degrees.
        Assert.Equal(90f, Get("Braixen").transform.eulerAngles.y, 2);
        Assert.True(Playing("Braixen", "Female Walk"));
        Run("down W");
        // Adding W to D settles on 30 degrees, a direction between the two keys.
        Assert.Equal(30f, Get("Braixen").transform.eulerAngles.y, 1);
        // The right-button drag of 900 pixels turns GO by 90 degrees, so D then gives 90 from the
        // key plus 90 from GO's yaw, which is 180.
        Run("up W", "up D", "down Mouse1", "mouse 900 0", "up Mouse1", "down D");
        Assert.Equal(90f, Get("GO").transform.eulerAngles.y, 2);
        Assert.Equal(180f, Get("Braixen").transform.eulerAngles.y, 1);
    }

    [Fact]
    public void OppositeHexKeysCancel()
    {
        Load("movers");
        // Both keys are held through Input directly, so the opposing pair is seen together in
        // every frame.
        Input.SetKey(KeyCode.W, true); Input.SetKey(KeyCode.X, true);
        Run("frames 10");
        Assert.True(Playing("Braixen", "Orc Idle"));
        Assert.Equal(0f, Get("Braixen").transform.eulerAngles.y, 2);
        // Snivy stays at its start position, which later tests also use as the origin of the aim
        // line.
        Near(new Vector3(10, 0.5f, 15), Get("Snivy").transform.position);
    }

    [Fact]
    public void SnivyPushesJumpsTwelveTimesAndDashesOnce()
    {
        Load("movers");
        Run("down D", "frames 29", "up D");
        // Thirty frames of D build up a walking speed of 3.6 along x.
        Near(new Vector3(3.6f, 0, 0), Body("Snivy").velocity);
        Run("key LeftShift");
        Near(new Vector3(18, 0, 0), Body("Snivy").velocity);
        // The second dash five frames later leaves the speed at 18, so only the first dash counts.
        Run("frames 5", "key LeftShift");
        Near(new Vector3(18, 0, 0), Body("Snivy").velocity);
        for (int i = 0; i < 12; i++) Run("key Space");
        Assert.Equal(12, Get("Snivy").GetComponent<SnivyMove>().Space);
        // The counter has reached 12, and a thirteenth press must not lift the upward speed to 10.
        Run("down Space");
        Assert.True(Body("Snivy").velocity.y < 10f);
    }

    [Fact]
    public void SnivyAimsWithSHeldAndDashesOnRelease()
    {
        Load("movers");
        Run("down S");
        // Holding S stops time entirely while Snivy aims.
        Assert.Equal(0f, Time.timeScale);
        var line = Get("Line").GetComponent<LineRenderer>();
        Near(new Vector3(10, 0.5f, 18), line.GetPosition(1));
        Run("down D", "frames 8", "up D", "down LeftShift", "up LeftShift");
        var snivy = Get("Snivy").GetComponent<SnivyMove>();
        var aim = snivy.speedsave.normalized;
        Assert.True(aim.x > 0.3f && aim.z > 0f);
        // The line end sits three units from Snivy's start along the aim direction stored in
        // speedsave.
        Near(new Vector3(10, 0.5f, 15) + aim * 3, line.GetPosition(1));
        Run("up S");
        Assert.Equal(1f, Time.timeScale);
        // Releasing S restores time and launches Snivy at 30 times the unit aim vector.
        Near(aim * 30, Body("Snivy").velocity, 0.05f);
        Near(new Vector3(110, 0.5f, 15), line.GetPosition(0));
    }

    [Fact]
    public void SnivyKeepsItsJumpAtFullSpeedAndAimingAddsNoWalkingPush()
    {
        Load("movers");
        Run("down D", "frames 60", "key Space");
        // At full walking speed a jump keeps the horizontal 5 and adds 10 upward.
        Near(new Vector3(5, 10, 0), Body("Snivy").velocity);
        Load("movers");
        Run("down D", "frames 20", "down S", "frames 20", "up D", "up S", "frames 1");
        // Twenty frames of walking, then twenty frames of aiming, end at 2.52, so the aiming
        // frames added no push.
        Near(new Vector3(2.52f, 0, 0), Body("Snivy").velocity);
    }

    [Fact]
    public void FoxArrowsEaseTheBlendAndKeysPlayAttacks()
    {
        Load("movers");
        Run("down UpArrow", "frames 9");
        // The expected value is the closed form of ten steps that each close 6% of the remaining
        // gap to 1, about 0.461.
        Assert.Equal(1 - Mathf.Pow(0.94f, 10), Anim("IFA").GetFloat("Forward"), 3);
        Run("up UpArrow", "down RightArrow", "down LeftAlt", "frames 30");
        // Left Alt together with the arrow lets the blend value pass 1.
        Assert.True(Anim("IFA").GetFloat("Right") > 1f);
        foreach (var (key, state) in new[] { ("V", "Fox_Attack_Paws"), ("B", "Fox_Attack_Tail"), ("Q", "Fox_Somersault"), ("Space", "Fox_Jump") })
        {
            Run("key " + key);
            Assert.True(Playing("IFA", state), state);
        }
    }

    [Fact]
    public void FoxIgnoresKeysWhileGoFollowsAnother()
    {
        Load("movers");
        // With GO following Braixen instead of the fox, the fox must ignore both the arrow and Q.
        Get("GO").GetComponent<withQuick>().father = Get("Braixen").transform;
        Run("down UpArrow", "frames 5", "key Q");
        Assert.Equal(0f, Anim("IFA").GetFloat("Forward"));
        Assert.False(Playing("IFA", "Fox_Somersault"));
        Near(new Vector3(-10, 0, 15), Get("GO").transform.position);
    }

    [Fact]
    public void CamerasFollowTurnPanAndZoom()
    {
        Load("movers");
        Run("frames 100");
        // After 100 frames the follower sits at Snivy's position offset by 5 up and 10 back.
        Near(Get("Snivy").transform.position + new Vector3(0, 5, -10), Get("Follower").transform.position, 0.01f);
        Near(Get("Braixen").transform.position, Get("Pivot").transform.position);
        // One 100 by 50 pixel drag turns each object at its own rate: GO 0.1 degree per pixel, Ces
        // 0.2 in yaw and minus 0.2 in pitch (350 is -10), Viww 0.05, and Cube 0.15 in pitch.
        Run("down Mouse1", "mouse 100 50", "up Mouse1");
        Assert.Equal(10f, Get("GO").transform.eulerAngles.y, 2);
        Assert.Equal(20f, Get("Ces").transform.eulerAngles.y, 2);
        Assert.Equal(350f, Get("Ces").transform.eulerAngles.x, 2);
        Assert.Equal(5f, Get("Viww").transform.eulerAngles.y, 2);
        Assert.Equal(7.5f, Get("Cube").transform.eulerAngles.x, 2);
        Run("down Mouse2", "mouse 160 50", "up Mouse2");
        // A middle-button drag moves Cube one unit along its own negative right axis from (1, 2,
        // 3).
        Near(new Vector3(1, 2, 3) - Get("Cube").transform.right, Get("Cube").transform.position);
        var cam = Camera.main;
        // One scroll step down widens the main camera to 64 and both orthographic sizes to 6.
        Run("scroll -1", "frames 1");
        Assert.Equal(64f, cam.fieldOfView);
        Assert.Equal(6f, cam.orthographicSize);
        Assert.Equal(6f, Get("SmallCamera").GetComponent<Camera>().orthographicSize);
        // Large starting values are forced here, and two more steps then reach only 102 and 20.5.
        cam.fieldOfView = 100; cam.orthographicSize = 20;
        Run("scroll -1", "scroll -1");
        Assert.Equal(102f, cam.fieldOfView);
        Assert.Equal(20.5f, cam.orthographicSize);
    }

    [Fact]
    public void ViewSliderPicksPresetsOnlyOnWholeValues()
    {
        Load("movers");
        // A fractional slider value leaves the cube and the camera size unchanged.
        Run("slide Canvas/Slider 2.5");
        Near(new Vector3(1, 2, 3), Get("Cube").transform.position);
        Assert.Equal(5f, Camera.main.orthographicSize);
        // Each whole value selects a preset position, orthographic size and, for 2, the big and
        // small values on viw.
        Run("slide Canvas/Slider 2");
        Near(Vector3.zero, Get("Cube").transform.position);
        Assert.Equal(20f, Get("Cube").GetComponent<viw>().big);
        Assert.Equal(5f, Get("Cube").GetComponent<viw>().small);
        Assert.Equal(10f, Camera.main.orthographicSize);
        Run("slide Canvas/Slider 1");
        Near(new Vector3(5, 0, 25), Get("Cube").transform.position);
        Assert.Equal(2f, Camera.main.orthographicSize);
    }

    [Fact]
    public void FacersFaceAndSpinnersTurnAtTheirSpeed()
    {
        Load("movers");
        // Forty-nine frames give the spinners their expected angles, for example Cylinder at 90
        // and Turner at 45 degrees of yaw.
        Run("frames 49");
        Assert.Equal(160.56f, Get("Billboard").transform.eulerAngles.y, 1);
        // The billboard keeps zero pitch while it yaws.
        Assert.Equal(0f, Get("Billboard").transform.eulerAngles.x, 2);
        Assert.Equal(45f, Get("Looker").transform.eulerAngles.y, 2);
        Assert.Equal(90f, Get("Cylinder").transform.eulerAngles.y, 2);
        Assert.Equal(10f, Get("Sun").transform.eulerAngles.x, 2);
        Assert.Equal(45f, Get("Turner").transform.eulerAngles.y, 2);
        // Placing the target exactly on Looker leaves its facing at 45 degrees instead of turning
        // it.
        Get("Unity-chan").transform.position = Get("Looker").transform.position;
        Run("frames 1");
        Assert.Equal(45f, Get("Looker").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void AttractorsColoursAndProbes()
    {
        Load("movers");
        // One particle at (10, 0, 0) is emitted into each attractor system before the single frame
        // runs.
        foreach (var n in new[] { "Linear", "Spherical", "Move" }) Run("emit " + n + " 10 0 0");
        // Self gets two particles so the test can show that only the first is moved.
        Get("Self").GetComponent<ParticleSystem>().SetParticles(new[] { new ParticleSystem.Particle { position = new Vector3(10, 0, 0) }, new ParticleSystem.Particle { position = new Vector3(0, 10, 0) } }, 2);
        Camera.main.transform.position = new Vector3(1, 2, 3);
        Run("frames 1");
        var p = new ParticleSystem.Particle[2];
        Vector3 First(string n) { Get(n).GetComponent<ParticleSystem>().GetParticles(p); return p[0].position; }
        Near(new Vector3(5, 5, 0), First("Linear"));
        // The spherical and self results stay at radius 10 but are turned 45 degrees.
        Near(new Vector3(7.071f, 7.071f, 0), First("Spherical"));
        Near(new Vector3(9.646f, 0.354f, 0), First("Move"));
        Near(new Vector3(7.071f, 7.071f, 0), First("Self"));
        Near(new Vector3(0, 10, 0), p[1].position);
        // Probe mirrors the camera position (1, 2, 3) across y and Probe1 mirrors it across z.
        Near(new Vector3(1, -2, 3), Get("Probe").transform.position);
        Near(new Vector3(1, 2, -3), Get("Probe1").transform.position);
        // The expected colours are recomputed from the same level time, as absolute sines, so they
        // fall between 0 and 1.
        float t = Time.timeSinceLevelLoad;
        var c = Get("Colored").GetComponent<MeshFilter>().mesh.colors;
        Assert.Equal(3, c.Length);
        Assert.Equal(Mathf.Abs(Mathf.Sin(t + 2)), c[2].r, 4);
        var v = Get("Rainbow").GetComponent<MeshFilter>().mesh.colors;
        Assert.Equal(Mathf.Abs(Mathf.Sin(t * 1.2f)), v[0].b, 4);
        Assert.Equal(Mathf.Abs(Mathf.Sin(t + 1)), v[1].r, 4);
    }

    [Fact]
    public void ReturnOpensTheGameOnce()
    {
        Load("movers");
        // The Game object does not exist before Return is pressed.
        Assert.Null(GameObject.Find("Game"));
        Run("key Return");
        // Return removes Gate straight away, while the fox's look-at target and weight of 0.8
        // appear only after one more frame.
        Assert.Null(GameObject.Find("Gate"));
        Run("frames 1");
        Near(new Vector3(0, 0, 15), Get("Game/Fox").GetComponent<Animator>().lookAtPositionInternal);
        Assert.Equal(0.8f, Get("Game/Fox").GetComponent<Animator>().lookAtWeightInternal);
    }

    [Fact]
    public void ShooterMovesSlowsAndFiresABulletAFrame()
    {
        Load("movers");
        Run("down RightArrow", "frames 9", "up RightArrow");
        // Nine frames of the right arrow move the player one unit along x.
        Near(new Vector3(1, -30, 0), Get("Player").transform.position);
        // With Left Shift held the movement is slower, so the combined up moves total only 0.9.
        Run("down LeftShift", "down UpArrow", "frames 9", "up UpArrow", "up LeftShift", "down UpArrow", "frames 4", "up UpArrow");
        Near(new Vector3(1, -29.1f, 0), Get("Player").transform.position);
        Run("down LeftControl");
        // Holding Control fires one bullet at once and one more on each frame stepped after that,
        // three in all.
        Assert.Single(Object.FindObjectsOfType<Recycle>());
        Run("frames 2", "up LeftControl");
        Assert.Equal(3, Object.FindObjectsOfType<Recycle>().Length);
        var log = new StringWriter();
        var old = EngineHost.Output;
        // Output is redirected to capture the log and is restored in finally, so a failing Run
        // does not leave it redirected.
        EngineHost.Output = log;
        try { Run("frames 30"); } finally { EngineHost.Output = old; }
        // After 30 frames every bullet has been removed and "Bullet" appears in the captured log.
        Assert.Empty(Object.FindObjectsOfType<Recycle>());
        Assert.Contains("Bullet", log.ToString());
        Run("down LeftControl", "up LeftControl");
        Assert.Single(Object.FindObjectsOfType<Recycle>());
    }

    [Fact]
    public void MagicCircleDimsWhileSelectedAndFadesWhenLeft()
    {
        Load("movers");
        Run("down RightArrow", "frames 30");
        Assert.Equal(1f, Alpha(), 3);
        // Alpha falls to 0.4 and then 0.2 after release, and later returns to 1.
        Run("up RightArrow", "frames 24");
        Assert.Equal(0.4f, Alpha(), 2);
        Run("frames 25");
        Assert.Equal(0.2f, Alpha(), 2);
        Run("frames 50");
        Assert.Equal(1f, Alpha(), 2);
        // Moving the player away fades the circle to 0.
        Get("Player").transform.position = new Vector3(0, -30, 0);
        Run("frames 100");
        Assert.Equal(0f, Alpha(), 2);
    }

    [Fact]
    public void FccFollowsSpinsAndMakesIceFromTheEquation()
    {
        Load("movers");
        Run("frames 49");
        Near(new Vector3(0, 2, 15), Get("FCC").transform.position);
        // After 49 frames FCC is at (0, 2, 15) and rolled to 60 degrees.
        Assert.Equal(60f, Get("FCC").transform.eulerAngles.z, 1);
        // Tab opens the field and Return builds a template of 21 child marks from the typed
        // equation, then hides the field.
        Run("key Tab", "type Canvas/IceText y=x/2", "key Return");
        Assert.False(Get("Canvas/IceText").activeSelf);
        var ice = Get("IceStart(Clone)");
        Assert.Equal("y=x/2", ice.GetComponent<IFAIceMark>().a);
        Assert.Equal(21, ice.transform.childCount);
        // The last child sits at x 5 and z 2.5, half of x, which fits y=x/2.
        Near(new Vector3(5, 0, 2.5f), ice.transform.GetChild(20).position);
        // Holding B freezes time until the click on Rock places a copy with the same 21 children.
        Run("down B");
        Assert.Equal(0f, Time.timeScale);
        Run("click Rock", "up B");
        Assert.Equal(1f, Time.timeScale);
        var copy = Get("IceStart(Clone)(Clone)");
        Near(new Vector3(5.773f, 1.045f, 24), copy.transform.position);
        Assert.Equal(21, copy.transform.childCount);
        Run("key Tab");
        // Tab clears the equation field.
        Assert.Equal("", Get("Canvas/IceText").GetComponent<UnityEngine.UI.InputField>().text);
    }

    [Fact]
    public void FccAimsInSlowMotionAndFiresTheBeamOnRelease()
    {
        Load("movers");
        Run("down V");
        // Holding V slows time to 0.06 and, after one frame, makes GO follow FCC.
        Assert.Equal(0.06f, Time.timeScale, 4);
        Run("frames 1");
        Assert.Same(Get("FCC").transform, Get("GO").GetComponent<withQuick>().father);
        Run("click Rock");
        var fcc = Get("FCC").transform;
        RaycastHit hit;
        Assert.True(Physics.Raycast(fcc.position, fcc.forward, out hit));
        Assert.Equal("Rock", hit.collider.name);
        // The marker lands on the point where FCC's forward ray hits Rock.
        Near(hit.point, Get("SetPoint").transform.position, 0.05f);
        float y = fcc.eulerAngles.y;
        Run("down D", "frames 9", "up D");
        // D turns FCC by 90 × 0.0012 × 10, about 1.08 degrees.
        Assert.Equal(y + 90 * 0.0012f * 10, fcc.eulerAngles.y, 2);
        Run("up V");
        Assert.Equal(1f, Time.timeScale);
        // Releasing V spawns the beam at FCC. It lasts 50 frames and control then returns to IFA.
        Near(fcc.position, Get("Beam(Clone)").transform.position);
        Run("frames 49");
        Assert.NotNull(GameObject.Find("Beam(Clone)"));
        Run("frames 1");
        Assert.Null(GameObject.Find("Beam(Clone)"));
        Assert.Same(Get("IFA").transform, Get("GO").GetComponent<withQuick>().father);
    }

    [Fact]
    public void EmptyEquationMakesAnEmptyTemplateAndTabHidesTheField()
    {
        Load("movers");
        Run("key Return");
        // Return alone does nothing, but Return with the field open and empty builds a template
        // with no children.
        Assert.Null(GameObject.Find("IceStart(Clone)"));
        Run("key Tab", "key Return");
        Assert.Equal(0, Get("IceStart(Clone)").transform.childCount);
        // A second Tab hides the field again.
        Run("key Tab", "key Tab");
        Assert.False(Get("Canvas/IceText").activeSelf);
    }

    [Fact]
    public void SettingsAreSet()
    {
        Load("movers");
        // Loading the scene sets a target frame rate of 60 and a depth texture on the main camera.
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(DepthTextureMode.Depth, Camera.main.depthTextureMode);
    }
}
