/*
 * Drives the hex scene through Scene.Load and Scene.Run and checks the piece IFA, its IFASelf
 * state, the stage record and the enemies' Ai1 components. An action that passes a turn shows up
 * as a rise in the patrol's paths count, so the tests use that count to tell turns apart from
 * inputs that cost none. ToExit and ToStage3 replay the keys that reach the first stage's exit and
 * stage 3, and later tests start from there. Positions are checked both as grid coordinates
 * (ifapos, end) and as world positions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class HexTests
{
    /// <summary>
    /// Fetched on each use, because Load and EngineHost.Reset build new objects.
    /// </summary>
    static IFASelf P { get { return Get("IFA").GetComponent<IFASelf>(); } }
    static recondStage Record { get { return Get("关卡").GetComponent<recondStage>(); } }
    static Ai1 Ai(string path) { return Get(path).GetComponent<Ai1>(); }
    /// <summary>
    /// Local yaw of the arrow child: 300 after E, 180 after A and 240 after W.
    /// </summary>
    static float Arrow { get { return Get("IFA/Arrow").transform.localEulerAngles.y; } }
    /// <summary>
    /// Three D steps, with ten frames each to finish. They leave the piece on the first stage's
    /// exit, which the stage test checks through nextstage.
    /// </summary>
    static readonly string[] ToExit = { "key D", "frames 10", "key D", "frames 10", "key D", "frames 10" };

    [Fact]
    public void StepMovesOneHexTurnsTheArrowAndWakesEnemies()
    {
        Load("hex");
        Run("key E");
        // E changes the grid coordinate at once. The world position needs ten frames to reach
        // (0.5, 0, 0.866).
        Near(new Vector3(0, 0, 1), P.ifapos);
        Assert.Equal(300f, Arrow, 2);
        // paths 1 shows that the step passed one turn to the patrol.
        Assert.Equal(1, Ai("关卡/1/巡逻").paths);
        Run("frames 10");
        Near(new Vector3(0.5f, 0, 0.866f), P.transform.position, 0.001f);
        // selfrun is off again once the step has finished.
        Assert.False(P.selfrun);
    }

    [Fact]
    public void BlockedStepOnlyTurnsTheArrow()
    {
        Load("hex");
        Run("key A", "frames 10"); // the obstacle
        // A blocked step leaves both positions at the origin and passes no turn.
        Near(Vector3.zero, P.transform.position);
        Near(Vector3.zero, P.ifapos);
        Assert.Equal(180f, Arrow, 2);
        Assert.Equal(0, Ai("关卡/1/巡逻").paths);
    }

    [Fact]
    public void SWithADirectionTurnsInPlaceWithAModeItSetsAndAloneItPasses()
    {
        Load("hex");
        // With S held, a direction key only turns the arrow and passes no turn.
        Run("down S", "key W", "up S");
        Assert.Equal(240f, Arrow, 2);
        Near(Vector3.zero, P.ifapos);
        Assert.Equal(0, Ai("关卡/1/巡逻").paths);
        // With S held, Ctrl then Alt leave only Alt set, and still no turn passes.
        Run("down S", "key LeftControl", "key LeftAlt", "up S");
        Assert.True(P.isAlt);
        Assert.False(P.isCtrl);
        Assert.Equal(0, Ai("关卡/1/巡逻").paths);
        // S alone passes a turn without moving the piece.
        Run("key S");
        Assert.Equal(1, Ai("关卡/1/巡逻").paths);
        Near(Vector3.zero, P.transform.position);
    }

    [Fact]
    public void QAfterAStepSlidesCrouchedAndSpaceStandsUp()
    {
        Load("hex");
        // Q right after a step slides two cells along the same line, to grid (0,0,2) and world (1,
        // 0, 1.732), twice the single step. It counts as another turn.
        Run("key E", "frames 10", "key Q", "frames 10");
        Near(new Vector3(0, 0, 2), P.ifapos);
        Near(new Vector3(1, 0, 1.732f), P.transform.position);
        // While sliding, the piece uses the Silp material, has its collider off and has heightMax
        // 0.2.
        Assert.Equal("Silp", Get("IFA").GetComponent<Renderer>().sharedMaterial.name);
        Assert.False(Get("IFA").GetComponent<Collider>().enabled);
        Assert.True(P.down);
        Assert.Equal(0.2f, P.heightMax);
        Assert.Equal(2, Ai("关卡/1/巡逻").paths);
        // Space stands the piece up: heightMax 1.75, collider on and Walk_Run material. Another
        // turn passes.
        Run("key Space");
        Assert.False(P.down);
        Assert.Equal(1.75f, P.heightMax);
        Assert.True(Get("IFA").GetComponent<Collider>().enabled);
        Assert.Equal("Walk_Run", Get("IFA").GetComponent<Renderer>().sharedMaterial.name);
        Assert.Equal(3, Ai("关卡/1/巡逻").paths);
        // On a fresh scene, Q after Z slides the other way, to (0,0,-2).
        Load("hex");
        Run("key Z", "frames 10", "key Q", "frames 10");
        Near(new Vector3(0, 0, -2), P.ifapos);
        Near(new Vector3(-1, 0, -1.732f), P.transform.position);
    }

    [Fact]
    public void QWithoutAStepCrouchesAndAltSpaceJumpsForTwoTurns()
    {
        Load("hex");
        // Q with no step before it crouches in place with heightMax 0.5.
        Run("key Q");
        Assert.True(P.down);
        Assert.Equal(0.5f, P.heightMax);
        Near(Vector3.zero, P.ifapos);
        // Space stands the piece up, S with Alt sets the Alt mode, and the next Space jumps: move
        // on, movetime 0.4, Jump material, collider off.
        Run("key Space", "down S", "key LeftAlt", "up S", "key Space");
        Assert.True(P.move);
        Assert.Equal(0.4f, P.movetime, 4);
        Assert.Equal("Jump", Get("IFA").GetComponent<Renderer>().sharedMaterial.name);
        Assert.False(Get("IFA").GetComponent<Collider>().enabled);
        Run("key D", "frames 10");
        Near(Vector3.zero, P.ifapos); // no steps while in the air
        // The jump lasts two turns. move stays true after one S and ends after the second, which
        // also restores the collider and the material.
        Run("key S");
        Assert.True(P.move);
        Run("key S");
        Assert.False(P.move);
        Assert.True(Get("IFA").GetComponent<Collider>().enabled);
        Assert.Equal("Walk_Run", Get("IFA").GetComponent<Renderer>().sharedMaterial.name);
    }

    [Fact]
    public void CPicksUpTheItemUnderTheArrowAndDropsItAgain()
    {
        Load("hex");
        Run("key C"); // nothing under the arrow
        // Every inventory slot stays empty.
        Assert.All(P.道具, s => Assert.Null(s));
        // W turns the arrow to 雷's cell. C puts it into slot 3 as IFA/雷, marks it as got and sets
        // mItem to 2.
        Run("key W", "key C");
        Assert.Same(Get("IFA/雷"), P.道具[3]);
        Assert.Equal(2f, P.mItem);
        Assert.True(Get("关卡/1/雷").GetComponent<GetItem>().get);
        Assert.Equal("held", Get("关卡/1/雷").GetComponent<Renderer>().sharedMaterial.name);
        // C again drops it: slot 3 is empty, mItem is 0 and the material is back to idle.
        Run("key C");
        Assert.Null(P.道具[3]);
        Assert.Equal(0f, P.mItem);
        Assert.Equal("idle", Get("关卡/1/雷").GetComponent<Renderer>().sharedMaterial.name);
    }

    [Fact]
    public void ThunderFiresABoltAFifthOfTheWayAlongTheAim()
    {
        Load("hex");
        // B selects the held 雷 and sets attacktime to 0.2.
        Run("key W", "key C", "key B");
        Assert.Equal(0.2f, P.attacktime, 4);
        Run("key B"); // still cooling down
        Assert.False(P.realuse);
        // After S passes a turn, B opens the aim: realuse on, seepos shown and the light's red at
        // 0.
        Run("key S", "key B");
        Assert.True(P.realuse);
        Assert.True(Get("seepos").activeSelf);
        Assert.Equal(0f, Get("light").GetComponent<Light>().color.r);
        // D moves the aim one cell to +x. Return then fires a bolt at (0.2,0,0), a fifth of the
        // way to (1,0,0), moving at 15 along +x with 180 degrees of yaw. The aim closes and the
        // light's red returns to 1.
        Run("key D", "frames 10", "down Return");
        var bolt = Get("IFA/雷弹(Clone)");
        Near(new Vector3(0.2f, 0, 0), bolt.transform.position);
        Assert.Equal(180f, bolt.transform.eulerAngles.y, 2);
        Near(new Vector3(15, 0, 0), bolt.GetComponent<Rigidbody>().velocity);
        Assert.False(P.realuse);
        Assert.False(P.seepos.activeSelf);
        Assert.Equal(1f, Get("light").GetComponent<Light>().color.r);
        // The bolt is gone 150 frames later.
        Run("up Return", "frames 150");
        Assert.Null(GameObject.Find("IFA/雷弹(Clone)"));
        Run("key B", "key Z", "frames 10", "key Return", "frames 5"); // aimed at the post: the bolt stuns it
        // The stun effect appears on the post's position, and the bolt is removed on the hit.
        Near(Get("关卡/1/木桩").transform.position, Get("麻痹(Clone)").transform.position);
        Assert.Null(GameObject.Find("IFA/雷弹(Clone)"));
    }

    [Fact]
    public void EmptyHandStrikesTheAdjacentCellOnlyWhenAimedAwayAndHitting()
    {
        Load("hex");
        Run("key V", "key Return"); // aim still on the piece
        Assert.True(P.realuse);
        Assert.Equal(0, Ai("关卡/1/巡逻").paths);
        Run("key D", "frames 10", "key Return"); // nothing in the adjacent cell: a miss leaves the aim open
        Assert.True(P.realuse);
        Assert.Equal(1, Ai("关卡/1/巡逻").paths);
        Run("key Z", "frames 10", "key Return"); // aim now on the post's cell
        // end is the struck cell. 生命 falls from 100 by 0.84 × 156 × 40 / 100 = 52.416, to 47.584.
        Near(new Vector3(0.5f, 0, -0.866f), P.end);
        Assert.Equal(100 - 0.84f * 156 * 40 / 100, Ai("关卡/1/木桩").生命, 3);
        Assert.False(P.realuse);
        Assert.False(P.seepos.activeSelf);
        Load("hex");
        Run("key W", "key C", "key B", "key S", "key V", "key X", "frames 10", "key Return"); // 雷 chosen with B, then V: a bare strike
        // The damage equals that of the empty-hand strike above.
        Assert.Equal(100 - 0.84f * 156 * 40 / 100, Ai("关卡/1/木桩").生命, 3);
    }

    /// <summary>
    /// Walks to the first exit, then presses Space twice with 30 frames after each. The test that
    /// uses it finds the piece in stage 3.
    /// </summary>
    static void ToStage3()
    {
        Load("hex");
        Run(ToExit);
        Run("key Space", "frames 30", "key Space", "frames 30");
    }

    [Fact]
    public void StageThreeChargesDAndTheSweepClearsTheStage()
    {
        ToStage3();
        // In stage 3, slot 0 holds the object d.
        Assert.Same(Get("关卡/3/d"), P.道具[0]);
        Run("down D", "frames 5", "up D"); // held toward d: one charge
        // Eight more D presses at d each add one charge, for 9 in all, while the piece stays at
        // (3, 4.899, 0).
        for (int i = 0; i < 8; i++) Run("key D");
        var d = Get("关卡/3/d").GetComponent<KillLight>();
        Assert.Equal(9, d.Energy);
        Near(new Vector3(3, 4.899f, 0), P.transform.position);
        Run("key V", "key S", "key V", "key E", "frames 10", "key Return"); // 9 is not enough
        Assert.True(P.realuse);
        Assert.Null(GameObject.Find("扫射(Clone)"));
        // V, D, V charges d once more, to 10. Return then fires the sweep and spends the whole
        // charge.
        Run("key V", "key D", "key V");
        Assert.Equal(10, d.Energy);
        Run("key Return");
        Assert.Equal(0, d.Energy);
        Assert.False(P.realuse);
        Run("frames 3");
        // Three frames later every enemy listed by the stage is gone.
        Assert.All(Get("关卡/3").GetComponent<stage>().ai, e => Assert.True(e == null));
        // nextstage is reset first, so its turning true again shows the cleared stage set it.
        // NextStage is added to the stage as well.
        Record.nextstage = false;
        Run("frames 50");
        Assert.True(Record.nextstage);
        Assert.NotNull(Get("关卡/3").GetComponent<NextStage>());
    }

    [Fact]
    public void StagesLayTheirTilesAndSpaceAfterTheExitMovesUp()
    {
        Load("hex");
        var s1 = Get("关卡/1");
        // Stage 1 lays 37 floor tiles and an obstacle at (-1, -0.5, 0). Stage 2 starts inactive.
        Assert.Equal(37, s1.transform.Cast<Transform>().Count(t => t.name == "地面(Clone)"));
        Near(new Vector3(-1, -0.5f, 0), s1.transform.Cast<Transform>().First(t => t.name == "障碍(Clone)").position);
        Assert.False(Get("关卡/2").activeSelf);
        // Space before the exit is reached leaves the stage count at 1.
        Run("key Space");
        Assert.Equal(1, Record.关卡数);
        Run(ToExit);
        Assert.True(Record.nextstage);
        // After the exit, Space and 30 frames load stage 2, destroy stage 1 and place the piece at
        // grid (2, 3, -1). A D step then moves it to (3, 3, -1).
        Run("key Space", "frames 30");
        Assert.Equal(2, Record.关卡数);
        Assert.Null(GameObject.Find("关卡/1"));
        Assert.Same(Get("关卡/2"), P.关卡);
        Near(new Vector3(2, 3, -1), P.ifapos);
        Near(new Vector3(3, 2.4495f, 0), P.transform.position);
        Run("key D");
        Near(new Vector3(3, 3, -1), P.ifapos);
    }

    [Fact]
    public void AStartAtALaterStagePlacesThePieceFromTheTableAndDropsEarlierStages()
    {
        // 关卡数 is set after Build but before the first Frame, so the stage is chosen when the scene
        // starts.
        EngineHost.Reset();
        Scenes.HexScene.Build();
        Record.关卡数 = 3;
        EngineHost.Frame();
        // The piece starts on stage 3's table position, end matches its world position, and stages
        // 1 and 2 are removed.
        Near(new Vector3(-13, 6, -1), P.ifapos);
        Near(new Vector3(-10.5f, 4.899f, 0.866f), P.transform.position);
        Near(P.transform.position, P.end);
        Assert.Null(GameObject.Find("关卡/1"));
        Assert.Null(GameObject.Find("关卡/2"));
        Assert.Same(Get("关卡/3"), P.关卡);
        EngineHost.Reset();
        Scenes.HexScene.Build();
        Record.关卡数 = 6;
        EngineHost.Frame();
        Record.nextstage = true; // the last stage's exit reached
        Run("key Space", "frames 30");
        // Space after the last stage's exit keeps stage 6 and leaves the piece at (-10, 15, -4).
        Assert.Same(Get("关卡/6"), P.关卡);
        Near(new Vector3(-10, 15, -4), P.ifapos);
    }

    [Fact]
    public void PatrolSightsThePieceAndAllGiveChase()
    {
        Load("hex");
        // Three passed turns leave the patrol without sight of the piece.
        Run("key S", "key S", "key S");
        Assert.False(Ai("关卡/1/巡逻").see);
        Run("key S"); // back at waypoint 0 and facing west
        var p = Ai("关卡/1/巡逻");
        // Once the patrol sees the piece the post sees it too, and the patrol faces -90.
        Assert.True(p.see);
        Assert.True(Ai("关卡/1/木桩").see);
        Assert.Equal(-90f, p.angle);
        // A frame, one more turn and 30 frames: the patrol stores (2,0,3) in find, moves to (3.5,
        // 0, 2.598) and takes the 搜索 material.
        Run("frames 1", "key S", "frames 30");
        Near(new Vector3(2, 0, 3), p.find);
        Near(new Vector3(3.5f, 0, 2.598f), p.transform.position);
        Assert.Equal("搜索", p.GetComponent<Renderer>().sharedMaterial.name);
    }

    [Fact]
    public void PatrolSightsAcrossTheSeamAndChasesFromAWaypointOnTheXAxis()
    {
        Load("hex");
        var p = Ai("关卡/1/巡逻");
        // The waypoints are set directly. Facing 170 and bearing -169 differ by only 21 degrees
        // across the ±180 seam, and that counts as in sight.
        p.path = new[] { new Vector3(3, 0, 3), new Vector3(-1, 0, 3) };
        p.angle = 170; // the piece lies at bearing -169 from (-1,0,3)
        Run("key S");
        Assert.True(p.see);
        Load("hex");
        p = Ai("关卡/1/巡逻");
        p.path = new[] { new Vector3(3, 0, 3), new Vector3(3, 0, 0) }; // grid and world (3,0,0) coincide
        p.angle = -90;
        // Two turns of 30 frames each bring the patrol from (3,0,0) to (2,0,0).
        Run("key S", "frames 30", "key S", "frames 30");
        Near(new Vector3(2, 0, 0), p.transform.position);
    }

    [Fact]
    public void ArcherArrowsDestroyWhatTheyHitAndTheRopeBinds()
    {
        Load("hex");
        Run(ToExit);
        // In stage 2, after one passed turn, the archer holds one child. Sixty frames later no
        // obstacle is left in the stage.
        Run("key Space", "frames 30", "key S");
        var archer = Get("关卡/2/弓手");
        Assert.Equal(1, archer.transform.childCount);
        Run("frames 60");
        Assert.DoesNotContain(Get("关卡/2").transform.Cast<Transform>(), t => t.name == "障碍(Clone)");
        // After two more turns 地鼠 has no rope yet and 自由 is 100. Thirty frames later 自由 is 0 and
        // 束缚 exists.
        Run("key S", "frames 10", "key S");
        Assert.False(Ai("关卡/2/地鼠").haveRope);
        Assert.Equal(100f, P.自由);
        Run("frames 30");
        Assert.Equal(0f, P.自由);
        Assert.NotNull(GameObject.Find("束缚(Clone)"));
        Run("frames 40");
        Assert.Null(GameObject.Find("IFA")); // the second arrow
    }

    [Fact]
    public void HoverLabelsShowWeightAndEnergy()
    {
        ToStage3();
        // Clicking IFA shows its weight label. After a D, clicking d shows one charge.
        Run("click IFA");
        Assert.Contains(GUI.Drawn, l => l.text == "IFA\n质量50kg\n负重0kg");
        Run("key D", "click 关卡/3/d");
        Assert.Contains(GUI.Drawn, l => l.text == "能量:1");
        // With the pointer moved to a corner, no label is drawn.
        Run("mouse 0 0");
        Assert.Empty(GUI.Drawn);
    }

    [Fact]
    public void AiMoveLoopsItsWaypoints()
    {
        Load("hex");
        // 浮台 moves between its waypoints: (2,-20,0) after 10 frames, (2,-20,2) after 21 and back
        // at (0,-20,0) after 37, with record reset to 0.
        var m = Get("浮台");
        Run("frames 10");
        Near(new Vector3(2, -20, 0), m.transform.position);
        Run("frames 11");
        Near(new Vector3(2, -20, 2), m.transform.position);
        Run("frames 16");
        Near(new Vector3(0, -20, 0), m.transform.position);
        Assert.Equal(0, m.GetComponent<AiMove>().record);
        EngineHost.Reset();
        Scenes.HexScene.Build();
        // Moved before the first frame, so it starts off its first waypoint and still reaches
        // (2,-20,0) within 20 frames.
        GameObject.Find("浮台").transform.position = new Vector3(0, -20, -2); // off its first waypoint
        EngineHost.Frame();
        Run("frames 20");
        Near(new Vector3(2, -20, 0), Get("浮台").transform.position);
    }

    [Fact]
    public void SubtitlesFollowTheirVoiceSpaceSkipsAndThePlaylistEnds()
    {
        Load("hex");
        var text = Get("Canvas/字幕").GetComponent<Text>();
        var voice = Get("对话").GetComponent<AudioSource>();
        // The first line shows with clip v1, and the next line shows 52 frames later.
        Assert.Equal("你好", text.text);
        Assert.Equal("v1", voice.clip.name);
        Run("frames 52");
        Assert.Equal("欢迎来到六边形", text.text);
        // Space skips to the following line, whose text holds a no-break space (U+00A0).
        Run("key Space");
        Assert.Equal("按空格\u00A0跳过", text.text);
        // 102 frames later the subtitles hide, 对话 is destroyed and the music switches to 曲2, which
        // stops after 150 more frames.
        Run("frames 102");
        Assert.False(Get("Canvas/字幕").activeSelf);
        Assert.Null(GameObject.Find("对话"));
        var music = Get("音乐").GetComponent<AudioSource>();
        Assert.Equal("曲2", music.clip.name);
        Run("frames 150");
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void SpacePausesAndArrowsStepTheSpeedLevel()
    {
        Load("hex");
        // With Canvas/时间 active, Space sets timeScale to 0 and a D step does not move the piece
        // until Space sets it back to 1.
        Run("activate Canvas/时间");
        var slider = Get("Canvas/速度").GetComponent<Slider>();
        Run("key Space");
        Assert.Equal(0f, Time.timeScale);
        Run("key D", "frames 10");
        Near(Vector3.zero, P.transform.position);
        Run("key Space");
        Assert.Equal(1f, Time.timeScale);
        // Each left lowers the speed level by one and sets its timeScale: level 4 gives 0.7, 3
        // gives 0.5, 2 gives 0.3 and 1 gives 0.2. At level 1 another left changes nothing.
        foreach (var (key, scale, level) in new[] { ("left", 0.7f, 4), ("left", 0.5f, 3), ("left", 0.3f, 2), ("left", 0.2f, 1), ("left", 0.2f, 1) })
        {
            Run("key " + key);
            Assert.Equal(scale, Time.timeScale);
            Assert.Equal(level, slider.value);
        }
        // Nine rights from level 1 stop at level 9, with timeScale 5.
        for (int i = 0; i < 9; i++) Run("key right");
        Assert.Equal(5f, Time.timeScale);
        Assert.Equal(9, slider.value);
    }
}
