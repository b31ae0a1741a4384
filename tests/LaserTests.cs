/*
 * Drives the laser scene through Scene.Load and Scene.Run and checks ice curves, beams and their
 * copies, the movement orders of the unit, the mirrors and the player, the camera rig, and the
 * stage results. At and Press turn world points on the ground into pointer commands, so most
 * orders are written as held keys, a digit choosing an object, and clicks at world coordinates.
 * IFAIceMark builds a curve from an equation string as IceBlock children. A beam adds a copy as
 * its third child at each mirror or glass surface, and Chain walks that line of copies.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class LaserTests
{
    // The pointer over world (x, 0, z): the laser camera looks straight down, 54 pixels a unit.
    static string At(float x, float z) { return string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", 960 + 54 * x, 540 + 54 * z); }
    /// <summary>
    /// Points the mouse first, then presses and releases the button there (0 left, 1 right). For
    /// example, Press(1, 5, 2) gives mouse 1230 648, down Mouse1, up Mouse1. InvariantCulture keeps
    /// the decimal point, so x 0.5 gives 987.
    /// </summary>
    static string[] Press(int button, float x, float z) { return new[] { At(x, z), "down Mouse" + button, "up Mouse" + button }; }
    static Move_IFA_FCC Unit() { return Get("Unit").GetComponent<Move_IFA_FCC>(); }
    /// <summary>
    /// Local positions of the IceBlock children only, in child order. Other children, such as a
    /// Mesh, are left out.
    /// </summary>
    static Vector3[] Blocks(GameObject ice)
    {
        return Enumerable.Range(0, ice.transform.childCount).Select(i => ice.transform.GetChild(i))
            .Where(t => t.name == "IceBlock").Select(t => t.localPosition).ToArray();
    }
    static string Text(string path) { return Get(path).GetComponent<Text>().text; }

    [Fact]
    public void TabOpensThePanelAndReturnBuildsTheTypedCurve()
    {
        Load("laser");
        // Tab shows the equation panel and its help text. The fields hold the current equations,
        // such as y=x in F2 and y=0 in F10.
        Run("key Tab");
        Assert.True(Get("Canvas/IceEquationSet").activeSelf);
        Assert.True(Get("Canvas/公式说明").activeSelf);
        Assert.Equal("y=x", Get("Canvas/IceEquationSet/F2").GetComponent<InputField>().text);
        Assert.Equal("y=0", Get("Canvas/IceEquationSet/F10").GetComponent<InputField>().text);
        // Return writes field F1 into Ice[1], closes the panel and rebuilds that curve.
        Run("type Canvas/IceEquationSet/F1 y=x*x", "key Return");
        Assert.False(Get("Canvas/IceEquationSet").activeSelf);
        var ice1 = Unit().Ice[1];
        Assert.Equal("y=x*x", ice1.GetComponent<IFAIceMark>().a);
        var b = Blocks(ice1);
        Assert.Equal(21, b.Length);
        // 21 samples run from x = -5 to 5 in steps of 0.5, each placed at (x, 0, x²). Block 0 is
        // at (-5, 0, 25) and block 10 at the origin.
        for (int i = 0; i < 21; i++) Near(new Vector3(-5 + 0.5f * i, 0, (-5 + 0.5f * i) * (-5 + 0.5f * i)), b[i]);
        // Each block is on layer 7, with a BoxCollider and refractivity 1.31.
        var block = ice1.transform.GetChild(0).gameObject;
        Assert.Equal(7, block.layer);
        Assert.NotNull(block.GetComponent<BoxCollider>());
        Assert.Equal(1.31f, block.GetComponent<IFA_Light>().refractivity);
        // Tab closes the panel without writing the fields back.
        Run("key Tab", "type Canvas/IceEquationSet/F2 y=3", "key Tab");
        Assert.Equal("y=x", Unit().Ice[2].GetComponent<IFAIceMark>().a);
    }

    /// <summary>
    /// Each case checks one block, index (x + 5) × 2. 2² - 3·2 = -2 at block 14, so y= and spaces
    /// are optional. -x^2 at 3 is -9, so the minus applies after the power. (1+1.5)/2^-1 = 2.5/0.5
    /// = 5. 2^3^2/64 = 512/64 = 8, so powers group from the right; from the left it would be 1.
    /// </summary>
    [Theory]
    [InlineData("x^2-3*x", 2, -2)]
    [InlineData("y = -x^2", 3, -9)]
    [InlineData("y=(1+x)/2^-1", 1.5f, 5)]
    [InlineData("y=2^3^2/64", 0, 8)]
    public void IceMarkEvaluatesTheCurve(string a, float x, float y)
    {
        Load("laser");
        // A bare object with only an IFAIceMark, so IceMark builds its blocks as that object's
        // children.
        var ice = new GameObject("ice");
        var mark = ice.AddComponent<IFAIceMark>();
        mark.a = a;
        mark.IceMark();
        Near(new Vector3(x, 0, y), Blocks(ice)[(int)((x + 5) * 2)], 1e-3f);
    }

    /// <summary>
    /// An empty right side, an unclosed parenthesis, two operators in a row and a number written
    /// against x each build no blocks.
    /// </summary>
    [Theory]
    [InlineData("y=")]
    [InlineData("y=(x+1")]
    [InlineData("y=x+*2")]
    [InlineData("y=2x")]
    public void MalformedEquationRemovesTheOldBlocksAndBuildsNothing(string a)
    {
        Load("laser");
        var ice = Unit().Ice[2];
        // Ice[2] starts with its 21 blocks, so the empty result shows they were removed.
        Assert.Equal(21, Blocks(ice).Length);
        ice.GetComponent<IFAIceMark>().a = a;
        ice.GetComponent<IFAIceMark>().IceMark();
        Assert.Empty(Blocks(ice));
    }

    [Fact]
    public void IceMarkAgainReplacesItsBlocksAndSkipsUndefinedSamples()
    {
        Load("laser");
        var ice = Unit().Ice[3];
        // A child not named IceBlock must stay under the ice through the rebuild.
        var other = new GameObject("Mesh");
        other.transform.SetParent(ice.transform, false);
        ice.GetComponent<IFAIceMark>().a = "y=1/x";
        ice.GetComponent<IFAIceMark>().IceMark();
        // Called twice: the second call replaces the first call's blocks instead of adding 20
        // more.
        ice.GetComponent<IFAIceMark>().IceMark();
        var b = Blocks(ice);
        // y = 1/x has no value at x = 0, so 20 of the 21 samples remain.
        Assert.Equal(20, b.Length);
        Assert.DoesNotContain(b, p => p.x == 0);
        Assert.True(other.transform.parent == ice.transform);
    }

    [Fact]
    public void BWithADigitLeavesACopyOfThatIceWhereThePlaneWasClicked()
    {
        Load("laser");
        // B held with digit 3 chooses Ice3. A left click on the ground at (5, 2), pointer (1230,
        // 648), places a copy, present one frame after B is released.
        Run(new[] { "down B", "key 3" }.Concat(Press(0, 5, 2)).Concat(new[] { "up B", "frames 1" }).ToArray());
        var copy = Get("Ice3(Clone)(Clone)");
        Near(new Vector3(5, 0, 2), copy.transform.position);
        Assert.Equal(21, Blocks(copy).Length);
        // Child 12 sits at local x = -5 + 0.5 × 12 = 1, and y = -x puts it at z -1, so its world
        // position is (6, 0, 1).
        Near(new Vector3(6, 0, 1), copy.transform.GetChild(12).position);
        Assert.Equal("y=-x", copy.GetComponent<IFAIceMark>().a);
        // The preview under UnityMouse is gone, and time runs at 1.
        Assert.Null(GameObject.Find("UnityMouse/Ice3(Clone)"));
        Assert.Equal(1f, Time.timeScale);
        // A click on something other than the ground leaves the preview at the marker.
        Run("down B", "key 7", "click Enemy1", "up B", "frames 1");
        Near(new Vector3(5, 0, 2), Get("Ice7(Clone)(Clone)").transform.position);
    }

    [Fact]
    public void BeamReflectsOffAMirrorAndRefractsThroughALens()
    {
        Load("laser");
        // A layer-6 cube whose top face is at y 10 acts as a mirror. A HitLine aimed down at 45
        // degrees from (-1, 11, 0) meets it at (0, 10, 0) after √2 units.
        var mirror = GameObject.CreatePrimitive(PrimitiveType.Cube);
        mirror.transform.position = new Vector3(0, 9.9f, 0);
        mirror.transform.localScale = new Vector3(4, 0.2f, 4);
        mirror.layer = 6;
        var beam = Object.Instantiate(Unit().HitLine, new Vector3(-1, 11, 0), Quaternion.LookRotation(new Vector3(1, -1, 0), Vector3.up));
        Run("frames 2");
        // The copy made at the mirror is the beam's third child. It starts at the hit point and
        // leaves at 45 degrees upward, and the first segment's Line is scaled to the length √2.
        var next = beam.transform.GetChild(2);
        Near(new Vector3(0, 10, 0), next.position);
        Near(new Vector3(1, 1, 0).normalized, next.forward, 1e-3f);
        Assert.Equal(Mathf.Sqrt(2), beam.transform.Find("Line").localScale.y, 3);

        Object.Destroy(beam);
        // Layer 7 with refractivity 1.5 makes the same cube glass. By Snell's law, sin r = sin 45°
        // / 1.5 ≈ 0.471, so r ≈ 28.13 degrees, and the inside beam starts just below the surface.
        mirror.layer = 7;
        mirror.AddComponent<IFA_Light>().refractivity = 1.5f;
        var lensBeam = Object.Instantiate(Unit().InterferenceLine, new Vector3(-1, 11, 0), Quaternion.LookRotation(new Vector3(1, -1, 0), Vector3.up));
        Run("frames 3");
        var inside = lensBeam.transform.GetChild(2);
        Assert.Equal(28.13f, (float)(System.Math.Acos(-inside.forward.normalized.y) * 180 / System.Math.PI), 1); // the angle from straight down
        Near(new Vector3(0, 9.999f, 0), inside.position, 1e-3f);
    }

    [Fact]
    public void StandingBeamCrossesTheLensParallelTurnsOffMirror2AndRemovesTarget()
    {
        Load("laser");
        // Target is kept so the test can see that the beam destroys it.
        var target = Get("Target");
        Run("frames 5");
        var inside = Get("Beam/Beam(Clone)");
        // The scene's standing beam meets the lens at 45 degrees in the ground plane, and the
        // inside copy is 28.13 degrees from (1,0,-1), the same Snell angle.
        Assert.Equal(28.13f, (float)(System.Math.Acos(Vector3.Dot(new Vector3(1, 0, -1).normalized, inside.transform.forward)) * 180 / System.Math.PI), 1);
        var exit = inside.transform.Find("Beam(Clone)(Clone)");
        // The copy at the exit face runs along -z from (-5.836, 0.3, -0.188), and the next copy,
        // turned by Mirror2, runs along -x.
        Near(new Vector3(0, 0, -1), exit.forward, 1e-3f);
        Near(new Vector3(-5.836f, 0.3f, -0.188f), exit.position);
        var turned = exit.Find("Beam(Clone)(Clone)(Clone)");
        Near(new Vector3(-1, 0, 0), turned.forward, 1e-3f);
        Near(new Vector3(-5.832f, 0.3f, -5.691f), turned.position);
        Assert.True(target == null);
    }

    // A box of glass (layer 7, refractivity 1.5) or a mirror (layer 6); a beam's chain, each copy the third child of the one before.
    static void Box(Vector3 at, Vector3 size, int layer)
    {
        var b = GameObject.CreatePrimitive(PrimitiveType.Cube);
        b.transform.position = at; b.transform.localScale = size; b.layer = layer;
        if (layer == 7) b.AddComponent<IFA_Light>().refractivity = 1.5f;
    }
    /// <summary>
    /// Follows child index 2 while a transform has more than two children. A beam with no copy
    /// gives a chain of one.
    /// </summary>
    static Transform[] Chain(GameObject beam)
    {
        var c = new System.Collections.Generic.List<Transform> { beam.transform };
        while (c[c.Count - 1].childCount > 2) c.Add(c[c.Count - 1].GetChild(2));
        return c.ToArray();
    }

    // The beam, turned by the mirror into the glass, meets the side past the critical angle and leaves through the bottom at
    // 60 degrees; head-on it goes straight through.
    static void BendsThroughGlass(GameObject beam)
    {
        // Aimed from where the caller put it at (0,10,0) on the glass top, with four frames for
        // the chain to form. The third segment starts on the glass side at (1, 8.586, 0), and the
        // fourth leaves along (-0.866, -0.5, 0).
        beam.transform.LookAt(new Vector3(0, 10, 0));
        Run("frames 4");
        Near(new Vector3(1, 8.586f, 0), Chain(beam)[2].position);
        Near(new Vector3(-0.866f, -0.5f, 0), Chain(beam)[3].forward);
        // Straight down through the centre, the third segment starts on the bottom face at (0, 8,
        // 0) and still heads along -y.
        beam.transform.position = new Vector3(0, 11, 0);
        beam.transform.LookAt(Vector3.zero);
        Run("frames 3");
        Near(new Vector3(0, 8, 0), Chain(beam)[2].position);
        Near(new Vector3(0, -1, 0), Chain(beam)[2].forward);
    }

    [Fact]
    public void StandingBeamDropsStaleCopiesBendsThroughGlassAndStopsBetweenFacingMirrors()
    {
        Load("laser");
        var beam = Get("Beam");
        // Five frames build the scene beam's chain before Mirror2 is moved.
        Run("frames 5");
        // Mirror2 moved away: the copy it turned is gone.
        Get("Mirror2").transform.position = new Vector3(-3, 0.5f, 3);
        Run("frames 2");
        // Three transforms remain: the beam, the inside copy and the exit copy.
        Assert.Equal(3, Chain(beam).Length);
        // A glass cube (x from -1 to 1, y from 8 to 10) and a mirror beside it: the copy made at the mirror is then moved
        // into the glass (as an inside beam after another beam).
        Box(new Vector3(0, 9, 0), Vector3.one * 2, 7);
        Box(new Vector3(-3, 9.9f, 0), new Vector3(2, 0.2f, 2), 6);
        // The beam starts beside the glass top and aims at the mirror at (-3, 10, 0).
        beam.transform.position = new Vector3(-0.866f, 10.5f, 0);
        beam.transform.LookAt(new Vector3(-3, 10, 0));
        Run("frames 2");
        BendsThroughGlass(beam);
        // Two mirrors facing each other: the chain ends at 100 copies.
        Box(new Vector3(22, 10, 0), new Vector3(0.2f, 1, 1), 6);
        Box(new Vector3(18, 10, 0), new Vector3(0.2f, 1, 1), 6);
        beam.transform.position = new Vector3(20, 10, 0);
        beam.transform.LookAt(new Vector3(30, 10, 0));
        Run("frames 110");
        Assert.Equal(101, Chain(beam).Length);
    }

    [Fact]
    public void BeamSegmentsFollowTheirBeamOffMirrorsAndThroughGlass()
    {
        // The standing beam's steps, for a beam of the unit.
        Load("laser");
        Box(new Vector3(0, 9, 0), Vector3.one * 2, 7);
        Box(new Vector3(-3, 9.9f, 0), new Vector3(2, 0.2f, 2), 6);
        // An IceLine from the unit, placed and aimed as the scene beam is in the test above.
        var beam = Object.Instantiate(Unit().IceLine, new Vector3(-0.866f, 10.5f, 0), Quaternion.identity);
        beam.transform.LookAt(new Vector3(-3, 10, 0));
        // A beam turned by Mirror1 runs between this beam and its copies: the inside copy still meets the exit face.
        Object.Instantiate(Unit().IceLine, new Vector3(3, 0.5f, 0), Quaternion.LookRotation(Vector3.right, Vector3.up));
        Run("frames 2");
        BendsThroughGlass(beam);
        // Turned onto the ground, the beam drops its copies.
        beam.transform.LookAt(new Vector3(0, 0, 20));
        Run("frames 2");
        Assert.Single(Chain(beam));
    }

    [Fact]
    public void HitBeamBouncesOffMirror1KillsEnemy2AndSpendsEnergy()
    {
        Load("laser");
        // Energy starts at 10050 J.
        Assert.Equal("信息度:12\n能量:10050J\n水:0m^3", Text("Canvas/战略信息"));
        // V with digit 1 and a left click at (12, 0) destroy Enemy2 within 45 frames. The score
        // becomes 1, 10000 J are spent, and the unit faces +x (yaw 90).
        Run(new[] { "down V", "key 1" }.Concat(Press(0, 12, 0)).Concat(new[] { "up V", "frames 45" }).ToArray());
        Assert.Null(GameObject.Find("Enemy2"));
        Assert.Equal("分:1", Text("Canvas/分"));
        Assert.Equal("信息度:12\n能量:50J\n水:0m^3", Text("Canvas/战略信息"));
        Assert.Equal(90f, Get("Unit").transform.eulerAngles.y, 1);
        // Stage 1 cleared: Stage2 opens and time stops until S.
        Assert.True(Get("Stage2").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Too little energy left (once the first beam is gone): the lock turns the unit but no beam comes and Enemy1 lives.
        Run("key S", "frames 60", "down V", "key 1", "click Enemy1", "up V", "frames 60");
        Assert.Equal(0f, Get("Unit").transform.eulerAngles.y, 1);
        Assert.Null(GameObject.Find("Unit/HitLine(Clone)"));
        Assert.NotNull(GameObject.Find("Enemy1"));
        Assert.Equal(50f, Get("IFA").GetComponent<Attributes_IFA_ALL>().能量);
    }

    [Fact]
    public void ShiftQueuedGroundAimsAreReplayedFromSave()
    {
        Load("laser");
        // V with digit 4 and one click at (-12, 0), then two Shift clicks at (12, 0) and (0, -9).
        Run(new[] { "down V", "key 4" }.Concat(Press(0, -12, 0)).Concat(new[] { "down left shift" })
            .Concat(Press(0, 12, 0)).Concat(Press(0, 0, -9)).Concat(new[] { "up left shift", "up V", "frames 40" }).ToArray());
        // After 40 frames setPoint is on (12, 0, 0) and an InterferenceLine is out. Eighty frames
        // later setPoint is on (0, 0, -9), and 100 J have been spent.
        Near(new Vector3(12, 0, 0), Get("setPoint").transform.position);
        Assert.NotNull(GameObject.Find("Unit/InterferenceLine(Clone)"));
        Run("frames 80");
        Near(new Vector3(0, 0, -9), Get("setPoint").transform.position);
        Assert.Equal(9950f, Get("IFA").GetComponent<Attributes_IFA_ALL>().能量);
    }

    [Fact]
    public void ControlOnlyAimsAndDirectiveBeamHandsTheEnemyToFireFollow()
    {
        Load("laser");
        // With Ctrl held during the click, the unit turns to +x and setPoint moves, but no HitLine
        // is fired.
        Run(new[] { "down V", "key 1", "down left ctrl" }.Concat(Press(0, 12, 0)).Concat(new[] { "up left ctrl", "up V", "frames 60" }).ToArray());
        Near(new Vector3(12, 0, 0), Get("setPoint").transform.position);
        Assert.Equal(90f, Get("Unit").transform.eulerAngles.y, 1);
        Assert.Null(GameObject.Find("Unit/HitLine(Clone)"));
        // V with digit 3 on Enemy1 fires a DirectiveLine, which hands Enemy1 to the FireFollow on
        // 追踪. Its bullet destroys Enemy1 within 100 frames, and IFA's 生命 ends at 120.
        Run("down V", "key 3", "click Enemy1", "up V", "frames 50");
        Assert.NotNull(GameObject.Find("Unit/DirectiveLine(Clone)"));
        Assert.Same(Get("Enemy1"), Get("Unit/追踪").GetComponent<FireFollow>().Emery);
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
        Run("frames 100");
        Assert.Null(GameObject.Find("Enemy1"));
        Assert.Equal(120f, Get("IFA").GetComponent<Attributes_All>().生命);
    }

    [Fact]
    public void QRightClickMovesTheUnitAndShiftRoutesStartAfreshEachTime()
    {
        Load("laser");
        // Q held and a right click at (5, 2). After 10 frames the unit is 6 × 0.02 × 12 = 1.44
        // units along (5, 0, 2) from the origin at height 0.5, and 60 frames later it has arrived.
        Run(new[] { "key S", "down Q" }.Concat(Press(1, 5, 2)).Concat(new[] { "up Q", "frames 10" }).ToArray());
        Near(new Vector3(0, 0.5f, 0) + new Vector3(5, 0, 2).normalized * 6 * 0.02f * 12, Get("Unit").transform.position);
        Run("frames 60");
        Near(new Vector3(5, 0.5f, 2), Get("Unit").transform.position);
        // A Shift route of (0, -3) then (-4, -3) ends on its last point, with record back at 0.
        Run(new[] { "down Q", "down left shift" }.Concat(Press(1, 0, -3)).Concat(Press(1, -4, -3))
            .Concat(new[] { "up left shift", "up Q", "frames 150" }).ToArray());
        Near(new Vector3(-4, 0.5f, -3), Get("Unit").transform.position);
        Assert.Equal(0, Unit().record);
        // A new one-point route sends the unit back to the origin instead of following the old
        // points.
        Run(new[] { "down Q", "down left shift" }.Concat(Press(1, 0, 0)).Concat(new[] { "up left shift", "up Q", "frames 120" }).ToArray());
        Near(new Vector3(0, 0.5f, 0), Get("Unit").transform.position);
    }

    [Fact]
    public void NOrdersSendTurnAndLineUpTheMirrors()
    {
        Load("laser");
        // N with digit 2 and a right click at (-3, 3) send Mirror2 at speed 30. It stops on the
        // point.
        Run(new[] { "key S", "down N", "key 2" }.Concat(Press(1, -3, 3)).Concat(new[] { "up N", "frames 5" }).ToArray());
        Assert.Equal(30f, Get("Mirror2").GetComponent<Rigidbody>().velocity.magnitude, 2);
        Run("frames 20");
        Near(new Vector3(-3, 0.5f, 3), Get("Mirror2").transform.position);
        Assert.Equal(Vector3.zero, Get("Mirror2").GetComponent<Rigidbody>().velocity);
        // A two-point Shift route takes Mirror2 to (3, 0.5, 6) and resets its record.
        Run(new[] { "down N", "down left shift" }.Concat(Press(1, -3, 6)).Concat(Press(1, 3, 6)).Concat(new[] { "up left shift", "up N", "frames 40" }).ToArray());
        Near(new Vector3(3, 0.5f, 6), Get("Mirror2").transform.position);
        Assert.Equal(0, Get("Mirror2").GetComponent<rigidbodyMirror>().record);
        // With Ctrl and digit 1, Q turns Mirror3 to the mean of atan2(9, 6) ≈ 56.31 and atan2(3,
        // 6) ≈ 26.57, about 41.44 degrees.
        Run("down N", "key 3", "down left ctrl", "key 1", "key Q", "up left ctrl", "up N", "frames 50");
        Assert.Equal((Mathf.Atan2(9, 6) + Mathf.Atan2(3, 6)) / 2 * Mathf.Rad2Deg, Get("Mirror3").transform.eulerAngles.y, 0);
        // With Alt and digit 1, Q moves Mirror4 to (-5, 0.5, 0).
        Run("down N", "key 4", "down left alt", "key 1", "key Q", "up left alt", "up N", "frames 50");
        Near(new Vector3(-5, 0.5f, 0), Get("Mirror4").transform.position);
    }
}

/// <summary>
/// Checks the Player's movement orders, the camera modes and rig, and the win and lose texts. At
/// and Press repeat LaserTests' helpers.
/// </summary>
public class LaserPlayerTests
{
    static string At(float x, float z) { return string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", 960 + 54 * x, 540 + 54 * z); }
    static string[] Press(int button, float x, float z) { return new[] { At(x, z), "down Mouse" + button, "up Mouse" + button }; }
    static Vector3 Pos() { return Get("Player").transform.position; }

    [Fact]
    public void StrategicClicksMoveThePlayerAndSpaceJumpsOncePerLanding()
    {
        Load("laser");
        // After S, a right click at (-4, 6), pointer (744, 864), walks the player there within 60
        // frames.
        Run(new[] { "key S" }.Concat(Press(1, -4, 6)).Concat(new[] { "frames 60" }).ToArray());
        Near(new Vector3(-4, 0.5f, 6), Pos());
        // A Shift route ends on its last point, with record reset to 0.
        Run(new[] { "down left shift" }.Concat(Press(1, -4, 3)).Concat(Press(1, -9, 3)).Concat(new[] { "up left shift", "frames 150" }).ToArray());
        Near(new Vector3(-9, 0.5f, 3), Pos());
        Assert.Equal(0, Get("Player").GetComponent<Move_IFA_ALL>().record);
        // Space lifts the player above y 1.2. A second Space in the air does nothing, so 40 frames
        // later it has landed, and a Space after landing jumps again.
        Run("key space", "frames 10");
        Assert.True(Pos().y > 1.2f);
        Run("key space", "frames 40");
        Near(new Vector3(-9, 0.5f, 3), Pos());
        Run("key space", "frames 10");
        Assert.True(Pos().y > 1.2f);
        // Q held: the click belongs to the laser unit, the player stays.
        Run(new[] { "frames 60", "down Q" }.Concat(Press(1, -4, 3)).Concat(new[] { "up Q", "frames 30" }).ToArray());
        Near(new Vector3(-9, 0.5f, 3), Pos());
    }

    [Fact]
    public void DropdownCaptionPicksThe3DAndSectionModes()
    {
        Load("laser");
        // Right Ctrl picks 三维. A now walks along -x, 5 × 0.02 × 11 = 1.1 units in ten frames, from
        // -8 to -9.1.
        Run("key S", "key right ctrl");
        Assert.Equal("三维", Get("Canvas/Mode/Label").GetComponent<Text>().text);
        Assert.True(Cimera_IFA_ALL.三维 && !Cimera_IFA_ALL.战略视角);
        Run("down a", "frames 10", "up a");
        Assert.Equal(-8 - 5 * 0.02f * 11, Pos().x, 1);
        // The rig turned by 90 degrees of yaw: A now walks along +z.
        Run("mouse 960 540", "down Mouse1", "mouse 1260 540", "up Mouse1");
        Assert.Equal(90f, Get("Rig").transform.eulerAngles.y, 1);
        float x = Pos().x, z = Pos().z;
        Run("down a", "frames 10", "up a");
        Assert.Equal(x, Pos().x, 1);
        Assert.True(Pos().z > z + 1);
        // A strategic right click is ignored in this mode.
        Run(Press(1, -4, 3).Concat(new[] { "frames 20" }).ToArray());
        Assert.Equal(x, Pos().x, 1);
        // Right Shift picks 切面. Left then right move the player away by more than 1.5 and back to
        // within 0.2.
        Run("key right shift", "down right", "frames 10", "up right");
        Assert.True(Cimera_IFA_ALL.切面);
        var a = Pos();
        Run("down left", "frames 20", "up left", "frames 5");
        var b = Pos();
        Run("down right", "frames 20", "up right", "frames 5");
        Near(a, Pos(), 0.2f);
        Assert.True(Vector3.Distance(a, b) > 1.5f);
        // Right Alt returns to the strategic view.
        Run("key right alt");
        Assert.True(Cimera_IFA_ALL.战略视角 && !Cimera_IFA_ALL.切面);
    }

    [Fact]
    public void CameraRigShowsIfaOncePansZoomsSavesAndQuits()
    {
        Load("laser");
        Run("key I");
        Assert.True(Get("Canvas/ifa").activeSelf);
        Get("Canvas/ifa").SetActive(false);
        Run("key I");
        Assert.False(Get("Canvas/ifa").activeSelf);
        // A middle drag of 100 pixels pans the rig to (-3, 0, 0).
        Run("down Mouse2", "mouse 1060 540", "up Mouse2");
        Near(new Vector3(-3, 0, 0), Get("Rig").transform.position);
        var cam = Camera.main;
        // One scroll down sets the orthographic size to 12, the rig's scale to 1.3 and the
        // cursor's to 1.2. Four scrolls up reach size 4 and scale 1.
        Run("scroll -1");
        Assert.Equal(12f, cam.orthographicSize);
        Near(new Vector3(1.3f, 1.3f, 1.3f), Get("Rig").transform.localScale);
        Near(new Vector3(1.2f, 1.2f, 1.2f), Get("UnityMouse/UnityMouse_X").transform.localScale);
        Run("scroll 1", "scroll 1", "scroll 1", "scroll 1");
        Assert.Equal(4f, cam.orthographicSize);
        Near(Vector3.one, Get("Rig").transform.localScale);
        // P saves 截图.png in the current directory, so a temporary one is used. The finally block
        // restores the old directory and deletes the temporary one even when the check fails.
        var dir = System.IO.Directory.CreateTempSubdirectory().FullName;
        var cwd = System.Environment.CurrentDirectory;
        try
        {
            System.Environment.CurrentDirectory = dir;
            Run("key P");
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(dir, "截图.png")));
        }
        finally { System.Environment.CurrentDirectory = cwd; System.IO.Directory.Delete(dir, true); }
        // Escape calls Application.Quit.
        Assert.False(Application.QuitCalled);
        Run("key Escape");
        Assert.True(Application.QuitCalled);
    }

    [Fact]
    public void StagesEndInWinAndZeroLifeShowsLose()
    {
        Load("laser");
        // The info panels start with the player's stats and 100/100 life.
        Assert.Equal("H:100\nA:0\nB:0\nC:0\nD:0\nS:250", Get("Canvas/基本信息").GetComponent<Text>().text);
        Assert.StartsWith("单位:Player\n<color=#ff0000>生命:</color>100/100", Get("Canvas/即时信息").GetComponent<Text>().text);
        // Destroying Enemy2 ends stage 1: Stage2 opens, Stage1 is removed and time stops. After S,
        // Win is still hidden.
        Object.Destroy(Get("Enemy2"));
        Run("frames 2");
        Assert.True(Get("Stage2").activeSelf);
        Assert.Null(GameObject.Find("Stage1"));
        Assert.Equal(0f, Time.timeScale);
        Run("key S", "frames 10");
        Assert.False(Get("Canvas/Win").activeSelf);
        // Destroying Enemy1 shows Win with the clear time. 150 frames later, with IFA's life
        // untouched, the perfect-clear text replaces it.
        Object.Destroy(Get("Enemy1"));
        Run("frames 2");
        Assert.StartsWith("Win\n通关时间:", Get("Canvas/Win").GetComponent<Text>().text);
        Run("frames 150");
        Assert.StartsWith("你已通关!\n完美无伤通关!\n通关时间:", Get("Canvas/Win").GetComponent<Text>().text);
        // Life not exactly 261: the win text stays as it was.
        Load("laser");
        Get("IFA").GetComponent<Attributes_IFA_ALL>().生命 = 200;
        Run("key S");
        Object.Destroy(Get("Enemy2")); Run("frames 2", "key S");
        Object.Destroy(Get("Enemy1")); Run("frames 160");
        Assert.StartsWith("Win\n通关时间:", Get("Canvas/Win").GetComponent<Text>().text);
        // Life at 0 shows Lose and removes IFA.
        Get("IFA").GetComponent<Attributes_IFA_ALL>().生命 = 0;
        Run("frames 2");
        Assert.True(Get("Canvas/Lose").activeSelf);
        Assert.Null(GameObject.Find("IFA"));
    }

    [Fact]
    public void ShiftRoutesHold29GroundPointsIgnoreOtherHitsAndANewRouteReplacesTheOld()
    {
        Load("laser");
        // Thirty Shift clicks while paused: the route keeps 29 and runs them.
        Run(new[] { "down left shift", At(-8, 3) }.Concat(Enumerable.Repeat(new[] { "down Mouse1", "up Mouse1" }, 30).SelectMany(l => l))
            .Concat(new[] { "up left shift", "key S", "frames 60" }).ToArray());
        Near(new Vector3(-8, 0.5f, 3), Pos());
        // A Shift right click on an enemy queues nothing: the player stays.
        Run("down left shift", "rclick Enemy1", "up left shift", "frames 60");
        Near(new Vector3(-8, 0.5f, 3), Pos());
        // A new Shift route while the old one is still run replaces it.
        Run(new[] { "down left shift" }.Concat(Press(1, -8, 0)).Concat(Press(1, -8, -3)).Concat(new[] { "up left shift", "frames 40", "down left shift" })
            .Concat(Press(1, -11, 0)).Concat(new[] { "up left shift", "frames 100" }).ToArray());
        Near(new Vector3(-11, 0.5f, 0), Pos(), 0.1f);
    }

    [Fact]
    public void UnitFacingItsAimKeepsTheVShiftQueueAndUnitAndMirrorRoutesStartAfresh()
    {
        Load("laser");
        // V with digit 4 and a Shift route of two ground points. After 120 frames setPoint ends on
        // the last point.
        Run(new[] { "key S", "frames 10", "down V", "key 4", "down left shift" }.Concat(Press(0, 12, 0)).Concat(Press(0, 0, -9))
            .Concat(new[] { "up left shift", "up V", "frames 120" }).ToArray());
        Near(new Vector3(0, 0, -9), Get("setPoint").transform.position);
        // Q, Shift and a right click on an enemy queue no waypoint: the unit stays.
        Run("down Q", "down left shift", "rclick Enemy1", "up left shift", "up Q", "frames 30");
        Near(new Vector3(0, 0.5f, 0), Get("Unit").transform.position);
        // A new N Shift route while Mirror3 still runs the old one replaces it.
        Run(new[] { "down N", "key 3", "down left shift" }.Concat(Press(1, -3, 6)).Concat(Press(1, 3, 6)).Concat(new[] { "up left shift", "frames 20", "down left shift" })
            .Concat(Press(1, 3, -3)).Concat(new[] { "up left shift", "up N", "frames 60" }).ToArray());
        Near(new Vector3(3, 0.5f, -3), Get("Mirror3").transform.position);
    }
}
