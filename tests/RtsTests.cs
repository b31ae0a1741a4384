/*
 * Exercises the rts scene through the Scene helpers. It covers pause toggling with S, unit
 * selection by click, box, shift and control, right-click orders and waypoints, group keys, fire
 * modes, base production, weapon ranges and damage, health bars and the drag gizmo. Screen
 * positions passed to "mouse" are computed from the mapping noted above the class. So a pixel pair
 * turns into world coordinates as x = (px − 960) / 27 and z = (py − 540) / 27. The static helpers
 * look up units by name on each call. Fs reads the selection state kept by the FrameSelection
 * component on the main camera.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

// The rts scene: the camera sees world (x,0,z) at screen (960+27x, 540+27z).
public class RtsTests
{
    static FrameSelection Fs { get { return Camera.main.GetComponent<FrameSelection>(); } }
    /// <summary>
    /// A unit's child named Ring is active exactly while the unit shows as selected.
    /// </summary>
    static bool Ring(string unit) { return Get(unit + "/Ring").activeSelf; }
    static float Hp(string unit) { return Get(unit).GetComponent<Attributes_All>().生命; }
    static Move_All Move(string unit) { return Get(unit).GetComponent<Move_All>(); }
    /// <summary>
    /// Spawned projectiles are found by their clone name, for example "Shell(Clone)".
    /// </summary>
    static Rigidbody[] Shots(string name) { return Object.FindObjectsOfType<Rigidbody>().Where(r => r.name == name + "(Clone)").ToArray(); }
    /// <summary>
    /// Picks the projectile whose DestroyController's Father is the given unit, so shots from
    /// different shooters can be told apart.
    /// </summary>
    static Rigidbody ShotOf(string name, string father) { return Shots(name).First(r => r.GetComponent<DestroyController>().Father == Get(father)); }
    static int Units() { return Object.FindObjectsOfType<Move_All>().Length; }
    /// <summary>
    /// Moves to the start point, presses, moves to the end point and releases, all in one Run call.
    /// </summary>
    static void Drag(int x0, int y0, int x1, int y1, string button = "Mouse0") { Run("mouse " + x0 + " " + y0, "down " + button, "mouse " + x1 + " " + y1, "up " + button); }

    [Fact]
    public void StartsPausedSTogglesAndTheFirstFallenBaseEndsTheGame()
    {
        Load("rts");
        // The scene loads with timeScale 0, so FrameSelection's time stays still through the 20
        // frames below.
        Assert.Equal(0f, Time.timeScale);
        float t0 = Fs.time;
        Run("frames 20");
        Assert.Equal(t0, Fs.time);
        // Blue3 starts at (0,0.5,12) and has not moved while paused.
        Near(new Vector3(0, 0.5f, 12), Get("Blue3").transform.position);
        Run("key S");
        Assert.Equal(1f, Time.timeScale);
        Run("key S");
        Assert.Equal(0f, Time.timeScale);

        // Unpauses, selects Blue1 and orders it to attack Base1.
        Run("key S", "click Blue1", "rclick Base1");
        Assert.Same(Get("Base1"), Move("Blue1").Emery);
        Run("frames 500");
        // Losing Base1 sets the static end flag, shows Win, hides Lose and writes the elapsed time
        // after a fixed five-character prefix.
        Assert.True(FrameSelection.end);
        Assert.Null(GameObject.Find("Base1"));
        Assert.True(Get("Canvas/Win").activeSelf);
        Assert.False(Get("Canvas/Lose").activeSelf);
        var time = Get("Canvas/Time").GetComponent<Text>().text;
        Assert.StartsWith("花费时间:", time);
        // The time text is parsed with the invariant culture. Within 500 frames it must lie
        // between 6 and 11 seconds.
        Assert.InRange(float.Parse(time.Substring(5), System.Globalization.CultureInfo.InvariantCulture), 6f, 11f);
        int units = Units();
        Run("frames 300");
        // After the end, 300 more frames change neither the unit count nor the time text, so
        // production and the clock have stopped.
        Assert.Equal(units, Units());
        Assert.Equal(time, Get("Canvas/Time").GetComponent<Text>().text);
    }

    [Fact]
    public void ClicksAndBoxesSelectWithShiftAddingAndControlToggling()
    {
        Load("rts");
        Run("click Blue1");
        Assert.True(Ring("Blue1"));
        // A selected unit also has self set on its Reflect_Camera.
        Assert.True(Get("Blue1").GetComponent<Reflect_Camera>().self);
        Run("click Blue2");
        Assert.False(Ring("Blue1"));
        Assert.True(Ring("Blue2"));
        Run("down LeftShift", "click Blue1", "up LeftShift");
        Assert.True(Ring("Blue1") && Ring("Blue2"));
        // Shift-click appends, so the list keeps the order of selection: Blue2, then Blue1.
        Assert.Equal(new[] { "Blue2", "Blue1" }, Fs.UseSaveGameObject.Select(g => g.name));

        // The box (900,150)–(1000,600) covers x −2.2 to 1.5 and z −14.4 to 2.2 in world units. It
        // takes in Blue1 and Blue2 and leaves out Blue3 and Red1.
        Drag(900, 150, 1000, 600);
        Assert.Equal(new[] { "Blue1", "Blue2" }, Fs.UseSaveGameObject.Select(g => g.name));
        Assert.False(Ring("Blue3") || Ring("Red1"));
        Run("down LeftControl");
        // With control held, this box (x −2.2 to 12.6, z −3.3 to 2.2) toggles every unit it
        // covers. Blue1 drops out and Red1 joins, while Blue2 stays selected.
        Drag(900, 450, 1300, 600);
        Run("up LeftControl");
        Assert.False(Ring("Blue1"));
        Assert.True(Ring("Red1") && Ring("Blue2"));
        Assert.Equal(new[] { "Blue2", "Red1" }, Fs.UseSaveGameObject.Select(g => g.name));
        Run("down LeftShift"); // Blue2 boxed again is held once, so a plain click clears it
        Drag(900, 150, 1000, 600);
        Run("up LeftShift");
        // A zero-size drag on bare ground at world (−9.6, 5.9) counts as a click there, which
        // clears the selection.
        Drag(700, 700, 700, 700);
        Assert.Empty(Fs.UseSaveGameObject);
    }

    [Fact]
    public void EmptyGroundAndShortDragsOnlyClick()
    {
        Load("rts");
        Run("click Blue1");
        Drag(700, 700, 700, 700);
        Assert.False(Ring("Blue1"));
        Assert.Empty(Fs.UseSaveGameObject);
        // The release point (963,552) maps to world (0.11, 0.44), which is on Blue1. The drag is 8
        // px wide even though it is 22 px tall.
        Drag(955, 530, 963, 552); // under 10 px across: a click at the release point, on Blue1
        Assert.True(Ring("Blue1"));
        Assert.Single(Fs.UseSaveGameObject);
        // 60 px wide but only 5 px tall, this drag is treated as a click at (760,305), world
        // (−7.4, −8.7), where there is no unit.
        Drag(700, 300, 760, 305); // wide but flat: a click on bare ground
        Assert.Empty(Fs.UseSaveGameObject);
        // Bases can be selected like units.
        Run("click Base0");
        Assert.True(Ring("Base0"));
    }

    [Fact]
    public void RightClicksMoveAttackQueueWaypointsAndSetRallyPoints()
    {
        Load("rts");
        // Red1 is moved out of the way to (30,0.5,−18), so Blue1's walk to the clicked point is
        // not disturbed.
        Get("Red1").transform.position = new Vector3(30, 0.5f, -18);
        // Pixel (1230,540) maps to world (10,0). The target keeps the unit's height of 0.5.
        Run("key S", "frames 30", "click Blue1", "mouse 1230 540", "down Mouse1", "up Mouse1");
        Near(new Vector3(10, 0.5f, 0), Move("Blue1").target);
        Run("frames 150");
        Near(new Vector3(10, 0.5f, 0), Get("Blue1").transform.position, 0.6f);
        // On arrival, the NavMeshAgent has fully stopped.
        Assert.Equal(0f, Get("Blue1").GetComponent<UnityEngine.AI.NavMeshAgent>().velocity.magnitude);

        Run("rclick Red3");
        Assert.Same(Get("Red3"), Move("Blue1").Emery);
        // Right-clicking an enemy sets its Reflect_Camera Mode to 1.
        Assert.Equal(1, Get("Blue1").GetComponent<Reflect_Camera>().Mode);

        // With shift held, right clicks at (1095,405) and (1095,675), world (5,−5) and (5,5),
        // start a waypoint path. The first point becomes the target and the second is held in
        // path[1].
        Run("down LeftShift", "mouse 1095 405", "down Mouse1", "up Mouse1", "mouse 1095 675", "down Mouse1", "up Mouse1", "up LeftShift");
        var m = Move("Blue1");
        Assert.True(m.isPath);
        Near(new Vector3(5, 0.5f, -5), m.target);
        Near(new Vector3(5, 0.5f, 5), m.path[1]);
        Run("frames 1");
        // The route line is the one that starts at Blue1's position. It has 3 points: the unit,
        // then both waypoints.
        var line = Object.FindObjectsOfType<LineRenderer>().First(l => l.GetPosition(0) == Get("Blue1").transform.position);
        Assert.Equal(3, line.positionCount);
        Near(new Vector3(5, 0.5f, 5), line.GetPosition(2));
        Run("frames 100");
        // After 100 frames the unit has reached (5,−5), so the target has advanced to (5,5).
        Near(new Vector3(5, 0.5f, 5), m.target);
        Assert.True(Get("Blue1").transform.position.z > -4);
        Run("frames 150");
        // Once the last waypoint is reached, isPath goes false.
        Assert.False(m.isPath);
        Near(new Vector3(5, 0.5f, 5), Get("Blue1").transform.position, 0.7f);

        // With a base selected, a right click at (420,810), world (−20,10), sets its rally point
        // instead of a move.
        Run("click Base0", "mouse 420 810", "down Mouse1", "up Mouse1");
        Near(new Vector3(-20, 0.5f, 10), Get("Base0").GetComponent<Home_Produce>().attackPosition);
        Run("down LeftShift", "click Blue1", "up LeftShift", "rclick Base1"); // Base0, selected too, takes no attack order
        Assert.Same(Get("Base1"), Move("Blue1").Emery);
    }

    [Fact]
    public void ThirtyWaypointsAreDrawnAndWalkedToTheLast()
    {
        Load("rts");
        Run("click Blue1", "down LeftShift");
        // Thirty shift right-clicks go left from pixel x 932 in 14 px steps. The last, k = 29, is
        // at pixel x 526, world x (526 − 960) / 27 = −16.074.
        for (int k = 0; k < 30; k++) Run("mouse " + (932 - 14 * k) + " 540", "down Mouse1", "up Mouse1");
        Run("up LeftShift", "key S", "frames 1");
        var line = Object.FindObjectsOfType<LineRenderer>().First(l => l.GetPosition(0) == Get("Blue1").transform.position);
        // The line holds 31 points: the unit plus all 30 waypoints.
        Assert.Equal(31, line.positionCount);
        Run("frames 300");
        Assert.False(Move("Blue1").isPath);
        // After 300 frames Blue1 stands at the last waypoint and the path has ended.
        Near(new Vector3(-16.074f, 0.5f, 0), Get("Blue1").transform.position, 0.6f);
    }

    [Fact]
    public void ANewShiftPathRestartsEverySelectedUnit()
    {
        Load("rts");
        Drag(900, 150, 1000, 600);
        // Both boxed units get a shift route through world (−1,−12) and (−3,−12).
        Run("down LeftShift", "mouse 933 216", "down Mouse1", "up Mouse1", "mouse 879 216", "down Mouse1", "up Mouse1", "up LeftShift");
        Run("key S", "frames 10", "key S");
        // Ten frames of play move Blue2 on to the route's second point. S then pauses again.
        Assert.Equal(1, Move("Blue2").recordRunPoint);
        Run("down LeftShift", "mouse 933 702", "down Mouse1", "up Mouse1", "up LeftShift");
        Assert.True(Move("Blue2").isPath);
        // A new shift click at world (−1,6) restarts the route, so that point becomes Blue2's
        // current target.
        Near(new Vector3(-1, 0.5f, 6), Move("Blue2").target);
    }

    [Fact]
    public void RightDragsGiveNoOrder()
    {
        Load("rts");
        Run("click Blue1");
        // A 30 px right-button drag gives no order, so Blue1 keeps its starting target (0,0.5,0).
        Drag(690, 540, 720, 545, "Mouse1");
        Near(new Vector3(0, 0.5f, 0), Move("Blue1").target);
        // A 5 px right drag still counts as a click at its release point (690,540), world (−10,0).
        Drag(685, 540, 690, 540, "Mouse1");
        Near(new Vector3(-10, 0.5f, 0), Move("Blue1").target);
    }

    [Fact]
    public void ControlDigitStoresAGroupAndTheDigitRecallsIt()
    {
        Load("rts");
        Drag(900, 150, 1000, 600);
        // Control+1 stores the boxed Blue1 and Blue2 as group 1. Clicking Blue3 then replaces the
        // selection.
        Run("down LeftControl", "key Alpha1", "up LeftControl", "click Blue3");
        Assert.False(Ring("Blue1"));
        // Pressing 1 recalls exactly the stored units.
        Run("key Alpha1");
        Assert.True(Ring("Blue1") && Ring("Blue2"));
        Assert.False(Ring("Blue3"));
        // A digit with no stored group empties the selection.
        Run("key Alpha5");
        Assert.Empty(Fs.UseSaveGameObject);
        Assert.False(Ring("Blue1"));
    }

    [Fact]
    public void RightModifierKeysSetTheModeAndModeTwoHoldsFire()
    {
        Load("rts");
        // Red4, Blue1 and Blue3 are selected, and RightShift switches them to mode 2. The dropdown
        // shows index 2 with the text 停火. Blue2 was not selected and keeps mode 0.
        Run("click Red4", "down LeftShift", "click Blue1", "click Blue3", "up LeftShift", "key RightShift");
        Assert.Equal(2, Get("Canvas/Mode").GetComponent<Dropdown>().value);
        Assert.Equal("停火", Get("Canvas/Mode/Label").GetComponent<Text>().text);
        Assert.Equal(2, Get("Blue1").GetComponent<Reflect_Camera>().Mode);
        Assert.Equal(0, Get("Blue2").GetComponent<Reflect_Camera>().Mode);
        Run("key S", "frames 100");
        // During the 100 frames in mode 2, no shell flies toward +x and Blue3 has not moved.
        Assert.Empty(Shots("Shell").Where(s => s.velocity.x > 0));
        Near(new Vector3(0, 0.5f, 12), Get("Blue3").transform.position);
        Assert.Null(GameObject.Find("Red4")); // still in the selection, passed over
        // RightAlt puts the selection back to mode 0.
        Run("key RightAlt");
        Assert.Equal(0, Get("Blue3").GetComponent<Reflect_Camera>().Mode);
        // RightControl sets mode 1, labelled 攻击. Within 60 frames shells fly toward +x again and
        // Blue3 advances past x 1.
        Run("key RightControl", "frames 60");
        Assert.Equal("攻击", Get("Canvas/Mode/Label").GetComponent<Text>().text);
        Assert.Equal(1, Get("Blue3").GetComponent<Reflect_Camera>().Mode);
        Assert.NotEmpty(Shots("Shell").Where(s => s.velocity.x > 0));
        Assert.True(Get("Blue3").transform.position.x > 1);
    }

    [Fact]
    public void BasesSpawnTheirTeamsUnitsAndSendThemToTheRallyPoint()
    {
        Load("rts");
        // No blue unit exists yet after 240 frames. The next loop waits up to 20 more frames for
        // the first one to appear.
        Run("key S", "frames 240");
        Assert.Null(GameObject.Find("BlueUnit(Clone)"));
        for (int i = 0; i < 20 && GameObject.Find("BlueUnit(Clone)") == null; i++) Run("frames 1");
        var blue = Get("BlueUnit(Clone)");
        // A new unit starts with its own position as its target.
        Near(blue.transform.position, blue.GetComponent<Move_All>().target);
        var red = Get("RedUnit(Clone)");
        Assert.Equal(1, red.GetComponent<Move_All>().teamNumber);
        // The blue unit spawns at (−30,0.5,16) in its base's color, and the red one belongs to
        // team 1.
        Near(new Vector3(-30, 0.5f, 16), blue.transform.position, 0.1f);
        Assert.Equal(Get("Base0").GetComponent<Renderer>().material.color, blue.GetComponent<Renderer>().material.color);
        Run("frames 10");
        // Ten frames later it is ordered to the rally point (−26,0.5,16). It reaches it and is
        // registered in SaveGameObject.
        Near(new Vector3(-26, 0.5f, 16), blue.GetComponent<Move_All>().target);
        Run("frames 100");
        Near(new Vector3(-26, 0.5f, 16), blue.transform.position, 0.6f);
        Assert.Contains(blue, Fs.SaveGameObject);
        Run("frames 150");
        // A second blue unit appears 150 frames later.
        Assert.Equal(2, Object.FindObjectsOfType<Move_All>().Count(u => u.name == "BlueUnit(Clone)"));
    }

    [Fact]
    public void RangesPickEnemiesAndEachWeaponFiresItsWay()
    {
        Load("rts");
        // The first frame (before the pause) already fired: straight and parabolic.
        Assert.Same(Get("Red1"), Move("Blue1").Emery);
        // Red1 is the only enemy in Blue1's range list.
        Assert.Equal(new[] { Get("Red1") }, Get("Blue1/Range").GetComponent<Attack_Range>().EmerySave);
        Assert.Equal(0.5f, Get("Blue1").GetComponent<Move_IFA_AI>().t, 4);
        // The straight shell toward Red1 flies along +x at speed 20.
        Near(new Vector3(20, 0, 0), ShotOf("Shell", "Blue1").velocity, 1e-3f);
        Assert.Equal(0.504f, Get("Blue2").GetComponent<Move_IFA_AI>().t, 3);
        // Blue2's mortar is lobbed: (19.83, 2.62, 0) has a magnitude of about 20, tilted slightly
        // upward.
        Near(new Vector3(19.83f, 2.62f, 0), ShotOf("Mortar", "Blue2").velocity);
        Assert.Equal(30f, ShotOf("Mortar", "Blue2").GetComponent<DestroyController>().c);

        Run("key S", "frames 150");
        var fan = Get("Blue3");
        // After 150 frames Blue3 has closed to between 3.5 and 4 units of Red3. It then stops,
        // with its target equal to its position.
        Assert.InRange(Vector3.Distance(fan.transform.position, Get("Red3").transform.position), 3.5f, 4f);
        Near(fan.transform.position, fan.GetComponent<Move_All>().target);
        // The yaw of the nested blade transform is read twice. The value changes within 10 frames,
        // and Red3 has lost health.
        float yaw = fan.transform.GetChild(3).GetChild(0).GetChild(0).localEulerAngles.y;
        Assert.InRange(yaw, 149f, 211f);
        Run("frames 10");
        Assert.NotEqual(yaw, fan.transform.GetChild(3).GetChild(0).GetChild(0).localEulerAngles.y);
        Assert.True(Hp("Red3") < 120);
    }

    [Fact]
    public void EnemiesOutOfRangeOrBeyondSixtyDrawNoFire()
    {
        Load("rts");
        // At x 70, Red1 is beyond the 60-unit limit in the test name.
        Get("Red1").transform.position = new Vector3(70, 0.5f, 0);
        Run("key S", "frames 5");
        Assert.Null(Move("Blue1").Emery);
        Assert.Empty(Get("Blue1/Range").GetComponent<Attack_Range>().EmerySave);
        // Setting Emery by hand does not bring any new shell from Blue1 in 100 frames.
        Move("Blue1").Emery = Get("Red1");
        Run("frames 100");
        Assert.Single(Shots("Shell").Where(s => s.GetComponent<DestroyController>().Father == Get("Blue1"))); // the first frame's
    }

    [Fact]
    public void HitsFollowTheDamageRuleAndZeroDestroys()
    {
        Load("rts");
        Run("key S", "frames 30");
        // Every unit starts at 120 health. The hits leave Red1 at 110 and Red2 at 104, while Blue1
        // is untouched.
        Assert.Equal(110f, Hp("Red1"));  // c 20
        Assert.Equal(104f, Hp("Red2"));  // c 30
        Assert.Equal(120f, Hp("Blue1")); // c 10: at or under D/3 does nothing
        // Red1's health is lowered to 10 so the next hits destroy it.
        Get("Red1").GetComponent<Attributes_All>().生命 = 10;
        Run("frames 20");
        Assert.Equal(60f, Hp("Red4"));   // homing bullet
        Run("frames 40");
        Assert.Null(GameObject.Find("Red1"));
        Assert.Null(GameObject.Find("Red4"));
        // Red3 has lost some multiple of 5.
        Assert.Equal(0, (120 - (int)Hp("Red3")) % 5); // the fan's blade takes 5 a touch
        Assert.True(Hp("Red3") < 120);
    }

    [Fact]
    public void OwnShotsAndSlowTouchesDoNoHarm()
    {
        Load("rts");
        Run("key S");
        var shell = Object.Instantiate(Get("Blue1").GetComponent<Move_IFA_AI>().go1);
        // The shell is given team 1, the same team as Red3. It does no harm despite the large
        // value set below, and it survives.
        shell.GetComponent<DestroyController>().teamNumber = 1;
        shell.GetComponent<DestroyController>().c = 100;
        shell.transform.position = new Vector3(10, 0.5f, 12); // inside Red3: same team
        Run("frames 2");
        Assert.Equal(120f, Hp("Red3"));
        Assert.True(shell != null);
        // Red2 is placed against Blue2 while nothing moves. Neither unit is destroyed.
        Get("Red2").transform.position = new Vector3(0.8f, 0.5f, -12); // set against Blue2, nobody moving
        Run("frames 5");
        Assert.NotNull(GameObject.Find("Blue2"));
        Assert.NotNull(GameObject.Find("Red2"));
    }

    [Fact]
    public void RammingFasterThanThreeDestroys()
    {
        Load("rts");
        // Blue1 is set to mode 2 and sent to pixel (1500,540), world (20,0), so it drives through
        // Red1. Red1 is destroyed and Blue1 survives past x 10.
        Run("click Blue1", "key RightShift", "mouse 1500 540", "down Mouse1", "up Mouse1", "key S", "frames 200");
        Assert.Null(GameObject.Find("Red1"));
        Assert.NotNull(GameObject.Find("Blue1"));
        Assert.True(Get("Blue1").transform.position.x > 10);
    }

    [Fact]
    public void TowerFiresHomingBulletsThatFlyOnWhenTheTargetDies()
    {
        Load("rts");
        // One tower bullet already exists after the first frame.
        Assert.Single(Shots("Bullet"));
        Run("key S");
        var b = Shots("Bullet")[0];
        Near(new Vector3(-29.84f, 0.5f, -16), b.transform.position);
        Run("frames 26");
        // 26 frames later a second bullet has been fired.
        Assert.Equal(2, Shots("Bullet").Length);
        Run("frames 50");
        Assert.Null(GameObject.Find("Red4"));
        var left = Shots("Bullet");
        // After Red4 is destroyed, one bullet is left and it keeps flying at (8,0,0). It is still
        // there 50 frames later.
        Assert.Single(left);
        Near(new Vector3(8, 0, 0), left[0].velocity);
        Run("frames 50");
        Assert.Single(Shots("Bullet"));
    }

    [Fact]
    public void CopyAndHpBarFollowTheUnitAndGoWithIt()
    {
        Load("rts");
        // Blue1 is sent to world (−10,0).
        Run("click Blue1", "mouse 690 540", "down Mouse1", "up Mouse1", "key S", "frames 50");
        var pos = Get("Blue1").transform.position;
        var copy = Object.FindObjectsOfType<MeshRenderer>().Where(r => r.gameObject.layer == 22).Select(r => r.transform.position).ToList();
        // A copy of each unit on layer 22 sits 2000 units further along x from its unit.
        Assert.Contains(copy, p => Vector3.Distance(p, pos + new Vector3(2000, 0, 0)) < 1e-3f);
        var bars = Object.FindObjectsOfType<Slider>();
        // There are 9 sliders, one per unit.
        Assert.Equal(9, bars.Length);
        // The bars sit at the unit's screen point plus (2,30) px. So (1232,246) is the bar of the
        // unit at world (10,−12), showing 104 health.
        Assert.Contains(bars, s => s.value == 104 && Vector3.Distance(s.transform.position, new Vector3(1232, 246, 0)) < 0.1f);
        Assert.Contains(bars, s => Vector3.Distance(s.transform.position, new Vector3(960 + 27 * pos.x + 2, 570, 0)) < 0.1f);
        Run("frames 150");
        Assert.Null(GameObject.Find("Red4"));
        // After Red4 is destroyed, slider and copy counts both match the number of tracked units
        // again.
        Assert.Equal(Fs.SaveGameObject.Count, Object.FindObjectsOfType<Slider>().Length);
        Assert.Equal(Fs.SaveGameObject.Count, Object.FindObjectsOfType<MeshRenderer>().Count(r => r.gameObject.layer == 22));
    }

    [Fact]
    public void DragHandleMovesItsTargetAlongItsAxisWithoutABox()
    {
        Load("rts");
        // Pixel (595,324) is world (−13.5,−8), the gizmo's handle. Pressing there sets the static
        // DragUnityMouse instead of starting a box.
        Run("click Blue1", "mouse 595 324", "down Mouse0");
        Assert.True(FrameSelection.DragUnityMouse);
        // The mouse moves 4 units in x and about 2 in z. The gizmo only moves along x: it ends at
        // (−11,0.5,−8), with its X handle 1.5 further along.
        Run("mouse 649 324", "mouse 703 380");
        Near(new Vector3(-11, 0.5f, -8), Get("Gizmo").transform.position);
        Near(new Vector3(-9.5f, 0.5f, -8), Get("Gizmo/X").transform.position);
        Assert.True(FrameSelection.DragUnityMouse);
        Run("up Mouse0");
        Assert.False(FrameSelection.DragUnityMouse);
        // After release, moving the mouse no longer moves the gizmo.
        Run("mouse 760 400");
        Near(new Vector3(-11, 0.5f, -8), Get("Gizmo").transform.position);
    }
}
