/*
 * Drives the board scene through Scene.Load and Scene.Run command strings (click, type, key, drag,
 * mouse, slide, frames) and checks the objects, components and log file it leaves behind.
 * BoardTests covers the path preview built from clicks. BoardJobTests covers confirmed turns, area
 * and single-cell attacks, unit stats, the attack dial, dragged pieces, the on-screen buttons, the
 * volume slider and the small scene scripts. Each test begins with Load, and every test that reads
 * the log deletes it first, so the log holds only that test's lines.
 */
using System.IO;
using Scenes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

/// <summary>
/// Checks the preview shown while a unit and a target tile are picked, before any turn is
/// confirmed.
/// </summary>
public class BoardTests
{
    [Fact]
    public void ClickingUnitAndTileBuildsThePathPreview()
    {
        Load("board");
        Run("click Zorua");
        // Clicking a unit writes its name and a space into the field. Text1 shows 1 here and 3
        // after two steps; in both cases that is the number of words in the line.
        Assert.Equal("Zorua ", Get("Canvas/InputField").GetComponent<InputField>().text);
        Assert.Equal("1", Get("Canvas/Text1").GetComponent<Text>().text);
        // One frame lets the tiles around the unit appear before 右2, two cells to the right, is
        // clicked. Each cell of the path adds a D.
        Run("frames 1", "click 移动/移动右/右2");
        Assert.Equal("Zorua D D ", Get("Canvas/InputField").GetComponent<InputField>().text);
        Assert.Equal("3", Get("Canvas/Text1").GetComponent<Text>().text);
        // The arrows sit halfway between cells: 箭1 between x 0 and 1, 箭2 between 1 and 2. 箭2 is
        // also turned to 180 degrees of yaw.
        Near(new Vector3(0.5f, 0.816f, 0), Get("箭头/箭1").transform.position);
        Near(new Vector3(1.5f, 0.816f, 0), Get("箭头/箭2").transform.position);
        Assert.Equal(180f, Get("箭头/箭2").transform.eulerAngles.y, 2);
        Near(new Vector3(2, 0.816f, 0), Get("移动").transform.position);
        // After one more frame 右3 is active, a tile one cell further right than the one clicked.
        Run("frames 1");
        Assert.True(Get("移动/移动右/右3").activeSelf);
    }

    [Fact]
    public void UnknownUnitNameParksTheCursor()
    {
        Load("board");
        // A line whose first word names no unit sends the 移动 cursor to (50, 0, 0), the same spot
        // these tests expect after a confirmed turn.
        Run("type Canvas/InputField Eevee D ");
        Near(new Vector3(50, 0, 0), Get("移动").transform.position);
    }
}

/// <summary>
/// Checks what confirming a typed or clicked line does to units, the log and the markers. The
/// helpers fetch the objects each test inspects.
/// </summary>
public class BoardJobTests
{
    /// <summary>
    /// A file missing after a test means nothing was written to it.
    /// </summary>
    const string Log = "E:/u3d/New Unity Project/Assets/1.txt";
    /// <summary>
    /// Looked up again on every call, because each Load builds new objects.
    /// </summary>
    static 文本 Line() { return Get("Canvas/InputField").GetComponent<文本>(); }
    static weizload Unit(string name) { return Get(name).GetComponent<weizload>(); }
    static string Text() { return Get("Canvas/InputField").GetComponent<InputField>().text; }
    /// <summary>
    /// Every object tagged gezi is a marker of an attack's range or target cell.
    /// </summary>
    static GameObject[] Markers() { return GameObject.FindGameObjectsWithTag("gezi"); }
    /// <summary>
    /// Compares the lattice cell that a unit's weizload reports, not its world position.
    /// </summary>
    static void Lattice(string name, int x, int y, int z) { var w = Unit(name); Assert.Equal((x, y, z), (w.x, w.y, w.z)); }

    [Fact]
    public void ReturnConfirmsThePathAndLogsTheLine()
    {
        Load("board");
        File.Delete(Log);
        // Sixty frames give the walk time to end before its result is checked.
        Run("click Zorua", "frames 1", "click 移动/移动右/右2", "key Return", "frames 60");
        Lattice("Zorua", 2, 0, 0);
        // Zorua1 carries the world position of the cell reached, while Zorua itself is checked for
        // its 90-degree yaw.
        Near(new Vector3(2, 0.816f, 0), Get("Zorua1").transform.position);
        Assert.Equal(90f, Get("Zorua").transform.eulerAngles.y, 2);
        Near(new Vector3(50, 0, 0), Get("移动").transform.position);
        Near(new Vector3(50, 0, 0), Get("箭头/箭1").transform.position);
        // The field is emptied, and the line goes into the log with its trailing space kept and a
        // newline added.
        Assert.Equal("", Text());
        Assert.Equal("Zorua D D \n", File.ReadAllText(Log));
        // A second path, with a turn: Sylveon walks three cells right-back, then two right.
        Run("type Canvas/InputField Sylveon X X X D D", "key Return", "frames 250");
        Lattice("Sylveon", 2, 0, 0);
        Near(BoardScene.Cell(2, 0, 0), Get("Sylveon1").transform.position);
        // The second line is appended after the first rather than replacing it.
        Assert.Equal("Zorua D D \nSylveon X X X D D\n", File.ReadAllText(Log));
    }

    [Fact]
    public void ReturnWithAnUnknownUnitDoesNothing()
    {
        Load("board");
        File.Delete(Log);
        Run("type Canvas/InputField Eevee D D", "key Return", "frames 10");
        // No log file is created, the typed line stays in the field and Zorua keeps the origin
        // cell.
        Assert.False(File.Exists(Log));
        Assert.Equal("Eevee D D", Text());
        Lattice("Zorua", 0, 0, 0);
    }

    [Fact]
    public void TurnsWithoutTheLogFolderWithNoStepsAndWithAVerticalStepOnFoot()
    {
        Load("board");
        // Removes the whole folder tree the log lives in. The turn below must still finish and
        // move Zorua one cell.
        Directory.Delete("E:/u3d", true);
        Run("type Canvas/InputField Zorua D", "key Return", "frames 40");
        Lattice("Zorua", 1, 0, 0);
        Near(BoardScene.Cell(1, 0, 0), Get("Zorua1").transform.position);
        // Only the name, after a longer preview: the turn ends where it stands.
        Run("type Canvas/InputField Zorua D D", "type Canvas/InputField Zorua", "key Return", "frames 40");
        Near(BoardScene.Cell(1, 0, 0), Get("Zorua1").transform.position);
        // The field is cleared even though the unit did not move.
        Assert.Equal("", Text());
        // T moves only a flyer: Zorua stays on the cell D reached, not on a stale preview's.
        Run("type Canvas/InputField Zorua D D D", "type Canvas/InputField Zorua D T", "key Return", "frames 60");
        Lattice("Zorua", 2, 0, 0);
        Near(BoardScene.Cell(2, 0, 0), Get("Zorua1").transform.position);
    }

    [Fact]
    public void AreaAttackMarksItsRangeAndConfirmingAppliesTheDamage()
    {
        Load("board");
        // This turn moves Sylveon to (2,0,0), two cells ahead of Zorua. The V line then gives a
        // target direction (1,0,0) in its first parentheses and a number after the second.
        Run("type Canvas/InputField Sylveon X X X D D", "key Return", "frames 250");
        Run("click Zorua", "frames 1", "type Canvas/InputField Zorua V(1,0,0(6");
        // The range is drawn with 62 markers. 高音 sits on Zorua at scale 4/3, unity移动坐标 sits on the
        // cell in the target direction, and SAVE stays at (7, 0.5, 5).
        Assert.Equal(62, Markers().Length);
        Near(new Vector3(0, 0.816f, 0), Get("高音").transform.position);
        Assert.Equal(4f / 3, Get("高音").transform.localScale.x, 3);
        Near(new Vector3(1, 0.816f, 0), Get("unity移动坐标").transform.position);
        Near(new Vector3(7, 0.5f, 5), Get("SAVE").transform.position);
        // Sylveon two cells ahead; Articuno (3,0,-3) lies on the range's 60-degree edge.
        Assert.Equal(2, Line().y);
        // Each damage entry gives a unit's name, then a number that, times 7, is what Return later
        // takes from that unit's SM. y matches the number of entries.
        Assert.Equal("Sylveon 11 0 0 0 0 0", Line().damagel[0]);
        Assert.Equal("Articuno 3 0 0 0 0 0", Line().damagel[1]);
        Run("key Return", "frames 2");
        // 95 - 77 = 18 and 90 - 21 = 69. No marker is left afterwards, 高音 is parked at (50,0,0)
        // and unity移动坐标 goes back to SAVE's spot.
        Assert.Equal(95 - 7 * 11, Unit("Sylveon").SM);
        Assert.Equal(90 - 7 * 3, Unit("Articuno").SM);
        Assert.Empty(Markers());
        Near(new Vector3(50, 0, 0), Get("高音").transform.position);
        Near(new Vector3(7, 0.5f, 5), Get("unity移动坐标").transform.position);
        // A later turn's attack applies no earlier damage; Sylveon's area misses everyone, Zorua at the lattice origin too.
        Run("type Canvas/InputField Zorua B(0(0", "key Return", "frames 2");
        Assert.Equal(95 - 7 * 11, Unit("Sylveon").SM);
        Run("click Sylveon", "frames 1", "type Canvas/InputField Sylveon V(1,0,0(6");
        Assert.Equal(0, Line().y);
    }

    [Fact]
    public void AttackLineWithOneParenthesisOrAnUnknownUnitMarksNothing()
    {
        Load("board");
        // The first line has only one parenthesis after V, and the second names no unit. Neither
        // places a marker or a damage entry, and 高音 stays parked.
        Run("click Zorua", "frames 1", "type Canvas/InputField Zorua V(1,0,0");
        Run("type Canvas/InputField Eevee V(1,0,0(6");
        Assert.Empty(Markers());
        Assert.Equal(0, Line().y);
        Near(new Vector3(50, 0, 0), Get("高音").transform.position);
    }

    [Fact]
    public void SingleCellAttacksPlaceOneMarker()
    {
        Load("board");
        // With no marker yet, O and B each leave one on the unit.
        Run("click Zorua", "frames 1", "type Canvas/InputField Zorua O(0(0");
        Near(new Vector3(0, 0.816f, 0), Assert.Single(Markers()).transform.position);
        // Return clears the O marker, so B again finds none and marks the unit's own cell.
        Run("key Return", "frames 2", "type Canvas/InputField Zorua B(0(0");
        Near(new Vector3(0, 0.816f, 0), Assert.Single(Markers()).transform.position);
        // After a V range is drawn, B adds one more marker, the 63rd, on the cell one step along
        // (1,0,0), at world (1, 0.816, 0).
        Run("type Canvas/InputField Zorua V(1,0,0(6", "type Canvas/InputField Zorua B(0(0");
        Assert.Equal(63, Markers().Length);
        Near(new Vector3(1, 0.816f, 0), Markers()[62].transform.position);
        // A far target is cut to its smallest step in the same direction: (4,0,2) gives (2,0,1).
        Run("type Canvas/InputField Zorua V(4,0,2(6", "type Canvas/InputField Zorua B(0(0");
        Near(new Vector3(2.5f, 0.816f, 0.866f), Markers()[Markers().Length - 1].transform.position);
        // O after a V and a B puts its marker back on the unit's own cell, last in the marker
        // list.
        Run("type Canvas/InputField Zorua O(0(0");
        Near(new Vector3(0, 0.816f, 0), Markers()[Markers().Length - 1].transform.position);
        // A far target on the negative z axis steps one cell back; (0,2,4) steps (0,1,2).
        Run("type Canvas/InputField Zorua V(0,0,-4(6", "type Canvas/InputField Zorua B(0(0");
        Near(new Vector3(-0.5f, 0.816f, -0.866f), Markers()[Markers().Length - 1].transform.position);
        Run("type Canvas/InputField Zorua V(0,2,4(6", "type Canvas/InputField Zorua B(0(0");
        // (0,1,2) is one lattice step up, and the marker's height doubles from 0.816 to 1.632.
        Near(new Vector3(1.5f, 1.632f, 2.021f), Markers()[Markers().Length - 1].transform.position);
    }

    [Fact]
    public void UnitStatsLatticeDeathAndStatus()
    {
        Load("board");
        // Sylveon and Articuno start three cells apart, on opposite sides of the origin.
        Lattice("Sylveon", -3, 0, 3);
        Lattice("Articuno", 3, 0, -3);
        // Build.Prim makes a cube on lattice cell (0,0,-2), and Build.Add attaches a weizload with
        // the stats set in the callback. After one frame it reports that cell, SM 55 (equal to H),
        // TL √5.5 ≈ 2.345 and Hattack 1.15.
        var eevee = Build.Prim(PrimitiveType.Cube, "Eevee", null, BoardScene.Cell(0, 0, -2));
        var e = Build.Add<weizload>(eevee, w => { w.H = 55; w.A = 7; w.C = 45; w.S = 55; });
        Run("frames 1");
        Lattice("Eevee", 0, 0, -2);
        Assert.Equal(55, e.SM);
        Assert.Equal(Mathf.Sqrt(5.5f), e.TL, 4);
        Assert.Equal(1.15f, e.Hattack);
        // With both status flags set, one frame gives Al 3 for A 7 and Cl 22 for C 45.
        e.烧伤 = true; e.着迷 = true;
        Run("frames 1");
        Assert.Equal(3f, e.Al);
        Assert.Equal(22f, e.Cl);
        // Stamina past its upper limit is cut back to the limit, and the unit lives on.
        e.TL = 3;
        Run("frames 2");
        Assert.Equal(55, e.SM);
        Assert.Equal(e.TLlimit, e.TL);
        // Clicking Zorua tags it mypkm, while Sylveon keeps the Pokemon tag.
        Run("click Zorua", "frames 1");
        Assert.Equal("mypkm", Get("Zorua").tag);
        Assert.Equal("Pokemon", Get("Sylveon").tag);
        var p = Host.ScreenPoint(Get("Sylveon"));
        // The pointer goes to the corner first, so the move onto Sylveon's screen point is a fresh
        // hover. Exactly one label is drawn.
        Run("mouse 0 0", "mouse " + Host.N(p.x) + " " + Host.N(p.y));
        Assert.StartsWith("Sylveon\nH=95  生命=95", Assert.Single(GUI.Drawn).text);
        // A unit whose SM reaches zero is destroyed on the next frame.
        e.SM = 0;
        Run("frames 1");
        Assert.Null(GameObject.Find("Eevee"));
    }

    [Fact]
    public void AttackDialAppendsItsQuadrantsMove()
    {
        Load("board");
        // Dragging the dial handle to (245,245) appends B( to the line and turns snowch blue.
        // abc's material gets the color (236, 0, 140, 127)/255.
        Run("click Zorua", "frames 1", "click 移动/移动右/右1", "drag Canvas/snowch/uimove 245 245");
        Assert.Equal("Zorua D B( ", Text());
        Assert.Equal(Color.blue, Get("Canvas/snowch").GetComponent<Image>().color);
        Assert.Equal(new Color(236f / 255f, 0f, 140f / 255f, 127f / 255f), Get("abc").GetComponent<Renderer>().material.color);
        // At (300,300) nothing is appended, and the dial goes back to white.
        Run("drag Canvas/snowch/uimove 300 300");
        Assert.Equal("Zorua D B( ", Text());
        Assert.Equal(Color.white, Get("Canvas/snowch").GetComponent<Image>().color);
        // With no trailing space in the field, V( is joined straight onto the name. (155,245)
        // gives V( and (155,155) gives N(.
        Run("type Canvas/InputField Zorua", "drag Canvas/snowch/uimove 155 245");
        Assert.Equal("ZoruaV( ", Text());
        Run("drag Canvas/snowch/uimove 155 155");
        Assert.Equal("ZoruaV( N( ", Text());
    }

    [Fact]
    public void DraggedPieceSnapsToTheLatticeAndSaveFollows()
    {
        Load("board");
        // Clicking Cube snaps it onto the lattice at (8, 1.632, 6.351).
        Run("click Cube");
        Near(new Vector3(8, 1.632f, 6.351f), Get("Cube").transform.position);
        Get("Cube").transform.position = new Vector3(0.2f, 2, -1);
        var p = Host.ScreenPoint(Get("Cube"));
        // With the perspective camera the pointer's z = 0 point is the camera itself, so the drag keeps the piece in place.
        Run("mouse " + Host.N(p.x) + " " + Host.N(p.y), "down Mouse0", "mouse 900 500", "up Mouse0");
        // Dropped from (0.2, 2, -1), the piece turns to 30 degrees of yaw and snaps to (0, 1.632,
        // -0.577), and SAVE moves there too.
        Near(new Vector3(0, 30, 0), Get("Cube").transform.eulerAngles);
        Near(new Vector3(0, 1.632f, -0.577f), Get("Cube").transform.position);
        Near(new Vector3(0, 1.632f, -0.577f), Get("SAVE").transform.position);
    }

    [Fact]
    public void EnterButtonConfirmsThroughKeybdEventAndExitReleasesEscape()
    {
        Load("board");
        File.Delete(Log);
        // Twenty frames pass before 回车 is clicked. The button presses Return through keybd_event
        // into Input, and the same log line is written as for a typed Return.
        Run("click Zorua", "frames 1", "click 移动/移动右/右2", "frames 20", "click Canvas/回车", "frames 60");
        Lattice("Zorua", 2, 0, 0);
        Near(new Vector3(2, 0.816f, 0), Get("Zorua1").transform.position);
        Assert.Equal("Zorua D D \n", File.ReadAllText(Log));
        // Return is released afterwards, so no later frame sees it held.
        Assert.False(Input.GetKey(KeyCode.Return));
        Run("click Canvas/退出", "frames 1");
        Assert.False(Input.GetKey(KeyCode.Escape));
    }

    [Fact]
    public void SliderSetsTheVolume()
    {
        Load("board");
        var music = Get("音乐").GetComponent<AudioSource>();
        Assert.Equal(0f, music.volume);
        // 音乐 starts silent. The slider sets its volume, and 1.5 gives 1, the highest volume it
        // takes.
        Run("slide Canvas/音量 0.4");
        Assert.Equal(0.4f, music.volume);
        Run("slide Canvas/音量 1.5");
        Assert.Equal(1f, music.volume);
    }

    [Fact]
    public void HouseSphereAndRing()
    {
        Load("board");
        // Clicking house makes a Sphere tagged player at (8, 0, 7). Clicking the sphere lays 36
        // markers around it.
        Run("click house");
        var sphere = Get("Sphere");
        Assert.Equal("player", sphere.tag);
        Near(new Vector3(8, 0, 7), sphere.transform.position);
        Run("click Sphere");
        Assert.Equal(36, Markers().Length);
        var tile = Get("yuange").transform.position;
        // Forty frames move the sphere onto the clicked yuange tile, and its markers are removed.
        Run("click yuange", "frames 40");
        Near(tile, sphere.transform.position);
        Assert.Empty(Markers());
        // A second sphere gets its own houseman; a second ring adds no second yuangemove to the first.
        Run("click house", "click Sphere", "click Sphere");
        // Every player-tagged sphere has a houseman, and every marker has exactly one yuangemove.
        Assert.All(GameObject.FindGameObjectsWithTag("player"), p => Assert.NotNull(p.GetComponent<houseman>()));
        Assert.All(Markers(), t => Assert.Single(t.GetComponents<yuangemove>()));
    }

    [Fact]
    public void TreeSlidesOnLayerFourKeepingItsGrabOffset()
    {
        Load("board");
        var tree = Get("树").transform;
        Vector3 start = tree.position, from = Host.ScreenPoint(tree.gameObject);
        // The tree moves by the same offset as the ground points under the start and end of the
        // pointer. It slides along y = 0 rather than jumping to the pointer.
        Run("drag 树 400 700");
        Vector3 a = Ground(from), b = Ground(new Vector3(400, 700, 0));
        Near(start + (b - a), tree.position);
    }

    /// <summary>
    /// Intersects the camera ray through a screen point with the plane y = 0 using t = -origin.y /
    /// direction.y. For example, origin y 10 and direction y -0.5 give t = 20. A ray parallel to
    /// the ground gives an infinite t.
    /// </summary>
    static Vector3 Ground(Vector3 screen)
    {
        var ray = Camera.main.ScreenPointToRay(screen);
        return ray.origin + ray.direction * (-ray.origin.y / ray.direction.y); // where it meets the ground plane y = 0
    }

    [Fact]
    public void SmallOnes()
    {
        Load("board");
        // SIX: the label rides 30 px above the walker and hides once the walker leaves the screen.
        var label = Get("Canvas/公园标签");
        var at = Camera.main.WorldToScreenPoint(Get("公园").transform.position);
        Near(new Vector3(at.x, at.y + 30, 0), label.transform.position, 0.1f);
        // 公园移动: up walks forward (here toward the camera) at 3 a second, right turns at 90 a second.
        Run("down up", "frames 20", "up up");
        // After 20 frames the walker is at z -8.26, off the screen, so the label hides.
        Near(new Vector3(0, 0.5f, -8.26f), Get("公园").transform.position);
        Assert.False(label.activeSelf);
        // Ninety-nine frames of right turn it round before it walks back to z -7, where the label
        // shows again.
        Run("down right", "frames 99", "up right", "down up", "frames 20", "up up");
        Near(new Vector3(0, 0.5f, -7), Get("公园").transform.position);
        Assert.True(label.activeSelf);
        // 鼠标触碰 spins 45 a second under the pointer only.
        Run("click 风车", "frames 48", "mouse 10 10", "frames 10");
        Assert.Equal(45f, Get("风车").transform.eulerAngles.y, 2);
        var eevee = Get("仙布").GetComponent<仙布六维>();
        // 仙布's stats as loaded: TL √5 and CL 45.
        Assert.Equal(Mathf.Sqrt(5), eevee.TL);
        Assert.Equal(45f, eevee.CL);
        // shuz goes at zero.
        Assert.Null(GameObject.Find("shuz0"));
        // Setting red to zero destroys shuz after one frame.
        Get("shuz").GetComponent<shuz>().red = 0;
        Run("frames 1");
        Assert.Null(GameObject.Find("shuz"));
    }
}
