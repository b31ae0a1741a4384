/*
 * Exercises the squad scene through the Scene helpers: selection and control groups, right-click
 * moves and shift routes, targeting and the different shot kinds, the keyboard-driven Flyer and
 * the stat block. Pixel positions convert to world coordinates with the 50 px-per-unit mapping
 * noted above the class. So (px, py) is world ((px − 100) / 50, (py − 100) / 50) in x and z.
 * Selection is checked through both a unit's self flag and its Ring child. Fired polls frame by
 * frame for a spawned projectile, so its velocity is read in its first frame.
 */
using UnityEngine;
using Xunit;
using static Scene;

// The squad scene: ortho camera at 50 px a unit with world (0,0) at screen (100,100).
public class SquadTests
{
    /// <summary>
    /// A unit counts as selected only when both self is set and its Ring child is active.
    /// </summary>
    static bool Selected(string unit) { return Get(unit).GetComponent<Move_IFA_NRTT>().self && Get(unit + "/Ring").activeSelf; }
    static Attack_IFA_NRTT Attack(string unit) { return Get(unit).GetComponent<Attack_IFA_NRTT>(); }
    static Vector3 Velocity(GameObject go) { return go.GetComponent<Rigidbody>().velocity; }
    // Runs frame by frame until NAME exists, so its velocity is read in the frame it was fired.
    static GameObject Fired(string name, int max = 60)
    {
        // Gives up and returns null after max frames without finding the object.
        for (int i = 0; i < max; i++) { var go = GameObject.Find(name); if (go != null) return go; Run("frames 1"); }
        return null;
    }
    static void RightClickAt(int x, int y) { Run("mouse " + x + " " + y, "down Mouse1", "up Mouse1"); }

    [Fact]
    public void BoxAndClickSelectWithShiftAddingAndControlToggling()
    {
        Load("squad");
        // The box (50,50)–(150,150) covers world (−1..1, −1..1), where Eevee stands.
        Run("mouse 50 50", "down Mouse0", "mouse 150 150", "up Mouse0");
        Assert.True(Selected("Eevee")); Assert.False(Selected("Jolteon"));
        // With shift held, the box at world (3..5, −1..1) adds Jolteon.
        Run("down LeftShift", "mouse 250 50", "down Mouse0", "mouse 350 150", "up Mouse0", "up LeftShift");
        Assert.True(Selected("Eevee")); Assert.True(Selected("Jolteon"));
        // With control held, one box covering both units toggles both off.
        Run("down LeftControl", "mouse 40 40", "down Mouse0", "mouse 360 160", "up Mouse0", "up LeftControl");
        Assert.False(Selected("Eevee")); Assert.False(Selected("Jolteon"));
        Run("click Jolteon");
        Assert.True(Selected("Jolteon")); Assert.False(Selected("Eevee"));
    }

    [Fact]
    public void StraightDragCountsAsClickOnGroundAndClears()
    {
        Load("squad");
        // A drag with no height counts as a click at its release point, world (8,4) on the ground,
        // and clears the selection.
        Run("click Eevee", "mouse 50 300", "down Mouse0", "mouse 400 300", "up Mouse0");
        Assert.False(Selected("Eevee"));
    }

    [Fact]
    public void ControlDigitStoresAGroupAndTheDigitRecallsIt()
    {
        Load("squad");
        // "key 1" with control held stores Eevee as group 1. Pressing 1 alone restores it in place
        // of Jolteon.
        Run("click Eevee", "down LeftControl", "key 1", "up LeftControl", "click Jolteon", "key 1");
        Assert.True(Selected("Eevee")); Assert.False(Selected("Jolteon"));
        Assert.Same(Get("Eevee"), Get("Team").GetComponent<Team>().team1[0]);
        Run("key 3"); // an empty group clears the selection
        Assert.False(Selected("Eevee"));
        // Both units of a box selection go into the group, not only the last one to run.
        Run("mouse 50 50", "down Mouse0", "mouse 350 150", "up Mouse0", "down LeftControl", "key 2", "up LeftControl", "click Vaporeon", "key 2");
        Assert.True(Selected("Eevee")); Assert.True(Selected("Jolteon"));
    }

    [Fact]
    public void RightClickMovesQueuesWaypointsAndStops()
    {
        Load("squad");
        Run("click Eevee");
        // After 49 frames Eevee is halfway to (10,0) and faces yaw 90.
        RightClickAt(600, 100); // ground (10,0,0)
        Run("frames 49");
        Near(new Vector3(5, 0.5f, 0), Get("Eevee").transform.position);
        Assert.Equal(90f, Get("Eevee/See").transform.eulerAngles.y, 2);
        Run("frames 50");
        Near(new Vector3(10, 0.5f, 0), Get("Eevee").transform.position);
        Run("down LeftShift");
        // Shift right-clicks queue world (4,4) and then (10,4).
        RightClickAt(300, 300);
        RightClickAt(600, 300);
        Run("up LeftShift", "frames 70");
        Near(new Vector3(4, 0.5f, 4), Get("Eevee").transform.position, 0.3f);
        Run("frames 62");
        Near(new Vector3(10, 0.5f, 4), Get("Eevee").transform.position);
        // Pixel (100,600) is world (0,10).
        RightClickAt(100, 600);
        // S stops the unit 10 frames into that walk.
        Run("frames 10", "key S", "frames 20");
        var stopped = Get("Eevee").transform.position;
        Near(new Vector3(8.971f, 0.5f, 4.617f), stopped); // 1.2 along the way to (0,0.5,10)
        // A right drag issues nothing.
        Run("mouse 600 600", "down Mouse1", "mouse 700 600", "up Mouse1", "frames 20");
        Near(stopped, Get("Eevee").transform.position);
    }

    [Fact]
    public void ShiftRoutesTakeGroundPointsAddToARunningRouteHoldThirtyAndStopOnS()
    {
        Load("squad");
        var log = new System.IO.StringWriter();
        var was = EngineHost.Output;
        EngineHost.Output = log;
        try
        {
            Run("click Eevee", "down LeftShift");
            // Shift right-clicks queue world (2,2), (2,6) and (6,6).
            RightClickAt(200, 200);
            RightClickAt(200, 400);
            RightClickAt(400, 400);
            Run("up LeftShift", "frames 40", "down LeftShift"); // on the way to (2,0,6): a new point follows (6,0,6)
            // Pixel (600,400), world (10,6), is added to the running route, which ends there.
            RightClickAt(600, 400);
            Run("up LeftShift", "frames 160");
            Near(new Vector3(10, 0.5f, 6), Get("Eevee").transform.position);
            Run("down LeftShift", "rclick Enemy1", "up LeftShift", "frames 20"); // off the ground: no route
            Near(new Vector3(10, 0.5f, 6), Get("Eevee").transform.position);
            Run("down LeftShift");
            // These shift clicks go down from pixel (1200,100) in 20 px steps. The 30 accepted
            // ones end at world (22, 11.6).
            for (int k = 0; k < 31; k++) RightClickAt(1200, 100 + 20 * k); // the 31st is refused
            Run("up LeftShift", "frames 300");
            Near(new Vector3(22, 0.5f, 11.6f), Get("Eevee").transform.position);
            Run("down LeftShift"); // S stops a route too
            RightClickAt(1200, 300);
            RightClickAt(1000, 300);
            Run("up LeftShift", "frames 10", "key S");
            var stopped = Get("Eevee").transform.position;
            Run("frames 50");
            Near(stopped, Get("Eevee").transform.position);
        }
        finally { EngineHost.Output = was; }
        // No engine output was written during the route handling.
        Assert.Equal("", log.ToString());
    }

    [Fact]
    public void TargetsComeFromRightClickOrSightAndLookTurnsToThem()
    {
        Load("squad");
        Run("click Eevee");
        RightClickAt(600, 100);
        Run("frames 24");
        // On the way to (10,0), the Look child has turned to yaw 60 after 24 frames.
        Assert.Equal(60f, Get("Eevee/Look").transform.eulerAngles.y, 1);
        Run("key S", "rclick Enemy1", "frames 50");
        Assert.Same(Get("Enemy1"), Attack("Eevee").Emery);
        // Once Enemy1 is targeted and S has stopped the move, Look has turned to the same yaw as
        // See and canAttack is set.
        Assert.Equal(Get("Eevee/See").transform.eulerAngles.y, Get("Eevee/Look").transform.eulerAngles.y, 2);
        Assert.True(Attack("Eevee").canAttack);
        Run("click Vaporeon");
        // Pixel (1450,500) is world (27,8). There Vaporeon finds Enemy2 by sight, its key becomes
        // H, and Look faces yaw 90.
        RightClickAt(1450, 500); // walks next to Enemy2
        Run("frames 230");
        Assert.Same(Get("Enemy2"), Attack("Vaporeon").Emery);
        Assert.Equal(KeyCode.H, Attack("Vaporeon").key);
        Assert.Equal(90f, Get("Vaporeon/Look").transform.eulerAngles.y, 1);
    }

    [Fact]
    public void LobbedAimedAndLeadShots()
    {
        Load("squad");
        Run("click Leafeon", "rclick Enemy2", "key N");
        // The seed is lobbed with a large upward component.
        Near(new Vector3(3, 15, 2), Velocity(Fired("Seed(Clone)")));

        Run("click Ori", "rclick Enemy1", "key N");
        var shell = Fired("Shell(Clone)");
        Assert.Equal(1.414f, Attack("Ori").t, 2);
        // The aimed shell leaves with (7.022, 7.12, 0).
        Near(new Vector3(7.022f, 7.12f, 0), Velocity(shell));
        // Handed to Umbreon, whose G() meets the shell closing in at exactly GoSpeed (a = 0: t = -c/b).
        Assert.Equal(0f, Attack("Umbreon").a);
        Near(new Vector3(2.701f, 7.12f, -6.482f), Velocity(Get("Bullet(Clone)")));
        Assert.Null(Attack("Umbreon").Emery);

        Load("squad");
        Run("click Ori", "rclick Enemy1");
        // Enemy1 heads north at 5 from (10,0.5,7.9): it moves first in the frame, so Ori sees it at (10,0,0) from itself.
        Get("Enemy1").transform.position = new Vector3(10, 0.5f, 7.9f);
        Get("Enemy1").GetComponent<Move_IFA_NRTT>().target = new Vector3(10, 0.5f, 108);
        Run("down M");
        Assert.Equal(1.155f, Attack("Ori").t, 2);
        Near(new Vector3(8.66f, 0, 5), Velocity(Get("Bullet(Clone)")), 0.02f);
    }

    [Theory]
    [InlineData(10f, true)]   // closing in at GoSpeed: t = -c/b = 0.3, shot
    [InlineData(-10f, false)] // moving away at GoSpeed: t = -0.3, no shot
    public void GMeetsATargetAtExactlyTheShotsSpeedOnlyWhenItClosesIn(float vz, bool shoots)
    {
        Load("squad");
        var target = Object.Instantiate(Attack("Ori").go2);
        // The target starts 6 units from Umbreon toward −z. Closing at 10 against a shot at 10, it
        // is met after 6 / 20 = 0.3 s.
        target.transform.position = Get("Umbreon").transform.position + new Vector3(0, 0, -6);
        target.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, vz);
        Attack("Umbreon").Emery = target;
        Attack("Umbreon").G();
        Assert.Equal(0f, Attack("Umbreon").a);
        var shot = GameObject.Find("Bullet(Clone)");
        Assert.Equal(shoots, shot != null);
        // A shot that meets it travels straight along −z at 10.
        if (shoots) Near(new Vector3(0, 0, -10), Velocity(shot));
    }

    [Fact]
    public void HAnswersAnAllysAimedShot()
    {
        Load("squad");
        Run("click Glaceon", "rclick Enemy1", "key N");
        // Glaceon's aimed shell leaves at about speed 10.
        Near(new Vector3(0, 4.551f, -8.904f), Velocity(Fired("Shell(Clone)")));
        Assert.Equal(0.894f, Attack("Glaceon").t, 2);
        var flak = Get("Flak(Clone)");
        Assert.Equal(10f, Velocity(flak).magnitude, 2);
        // Sylveon answers it with a flak shot of speed 10.
        Assert.Same(Get("Sylveon"), flak.GetComponent<DestroyController>().Father);
    }

    [Fact]
    public void KeysWithoutTargetDoNothingAndCChases()
    {
        Load("squad");
        // With no target, N fires nothing and C leaves Eevee at the origin.
        Run("click Leafeon", "key N", "frames 60", "click Eevee", "key C", "frames 10");
        Assert.Null(GameObject.Find("Seed(Clone)"));
        Near(new Vector3(0, 0.5f, 0), Get("Eevee").transform.position);
        // With Enemy1 as the target, C chases it to (10,0.5,8).
        Run("rclick Enemy1", "key C", "frames 150");
        Near(new Vector3(10, 0.5f, 8), Get("Eevee").transform.position);
    }

    [Fact]
    public void FlyerEasesTowardTheKeysDirectionTurnedByGOsYaw()
    {
        Load("squad");
        var flyer = Get("Flyer");
        Run("down W", "frames 49");
        // With GO at its starting yaw, W gives a speed of 3 toward (−1.5, 2.598), 30 degrees left
        // of +z.
        Near(new Vector3(-1.5f, 0, 2.598f), Velocity(flyer));
        Run("down D", "up W", "down A", "frames 100"); // A and D cancel: eases back to rest
        Near(Vector3.zero, Velocity(flyer));
        Run("up A", "up D");
        Get("Flyer/GO").transform.eulerAngles = new Vector3(0, 90, 0);
        Run("down W", "frames 49");
        // Setting GO's yaw to 90 turns that same direction by 90 degrees, to (2.598, 1.5).
        Near(new Vector3(2.598f, 0, 1.5f), Velocity(flyer));
    }

    [Fact]
    public void StatBlockSwitchesItsObjectOffAtZeroSM()
    {
        Load("squad");
        // The Wreck object under Stats starts out inactive.
        Assert.False(Get("Stats/Wreck").activeSelf);
        Run("frames 5");
        Assert.True(Get("Enemy1").activeSelf);
        // Setting SM to 0 switches Enemy1 off within one frame.
        Get("Enemy1").GetComponent<SixPower_IFA_NRTT>().SM = 0;
        Run("frames 1");
        Assert.False(Get("Enemies/Enemy1").activeSelf);
    }
}
