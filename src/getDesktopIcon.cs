/*
 * Builds a level from the desktop. Each desktop icon, read through DesktopUtil, becomes a tagged
 * cube placed at a world position scaled from its screen point, and is also given a whole-number
 * grid cell. BuildLevel then compares every icon's cell with every other icon's cell. When the
 * occupied and empty cells around an icon match one of several fixed shapes, it spawns a prefab or
 * primitive there, mostly parented to that icon's cube. Start runs BuildLevel once, and the arrays
 * iconZ, iconY and a filled at its start are read by every shape check after it; at the end every
 * "gezi"-tagged object is handed to the Mouse component on Ori.
 */
using UnityEngine;

public class getDesktopIcon : MonoBehaviour
{

	/// <summary>
	/// World Z per icon, taken from the icon's screen X. It is indexed like the icon list and is
	/// not resized here, so the inspector must give it at least as many slots as there are icons.
	/// </summary>
	public float[] iconZ;
	/// <summary>
	/// World Y per icon, taken from the screen Y with the sign flipped so lower icons sit lower. It
	/// follows the same sizing rule as iconZ.
	/// </summary>
	public float[] iconY;
	/// <summary>
	/// One instance of the Cube prefab per icon, named after the icon. Most spawned pieces are
	/// parented to these, so they move with their icon.
	/// </summary>
	public GameObject[] cube;
	public string[] record;
	/// <summary>
	/// Grid cell per icon, where x is the column and y is the row counted downward. Every shape
	/// check works on differences between these cells, and like iconZ the array must already be
	/// large enough.
	/// </summary>
	public Vector2[] a;

	/// <summary>
	/// Number of icons found by the last BuildLevel call.
	/// </summary>
	public int length;

	/// <summary>
	/// Scratch flag for the candle check. It is set before the eight neighbours are scanned and
	/// cleared by the first neighbour found.
	/// </summary>
	bool isLight = false;

	/// <summary>
	/// Receives the four 草 instances of a matched row, so it needs at least four slots. Each match
	/// overwrites the previous one.
	/// </summary>
	public GameObject[] cube7;

	public GameObject 滚轮;
	public GameObject 滚轮2;
	public GameObject 挂;
	public GameObject 弹簧;
	public GameObject 草;
	public GameObject 蜡烛;

	/// <summary>
	/// Object whose Mouse component receives the final list of "gezi" objects.
	/// </summary>
	public GameObject Ori;

    public GameObject cross;
    /// <summary>
    /// Prefab instanced once per icon. It needs a child named "cubeface" with a BoxCollider,
    /// because the candle step removes that collider.
    /// </summary>
    public GameObject Cube;

	void Start()
	{
		BuildLevel();
		string appPath = System.Environment.UserName;

		bool orifile = System.IO.Directory.Exists("C:/Users/" + appPath + "/AppData/Local/Ori and the Blind Forest");
		bool wisfile = System.IO.Directory.Exists("C:/Users/" + appPath + "/AppData/Local/Ori and the Will of The Wisps");
	}

    void BuildLevel()
    {
        // DesktopUtil supplies icon labels and their screen points as paired arrays. Both arrays
        // are indexed with the same m below, so they must match in length.
        DesktopUtil.GetIconNamesAndPoints(out string[] texts, out System.Drawing.Point[] points);

        length = texts.Length;
        // Only cube is reallocated to the icon count; iconZ, iconY and a keep their inspector
        // sizes.
        cube = new GameObject[length];

        for (int m = 0; m < length; m++)
        {
            cube[m] = GameObject.Instantiate(Cube);

            // Each screen pixel maps to 0.05 world units. For example, point (98, 86) gives Z =
            // 4.9 − 47.1 = −42.2 and Y = 25.5 − 4.3 = 21.2. Y falls as screen Y rises because
            // screen Y counts downward.
            iconZ[m] = 0.05f * points[m].X - 47.1f;
            iconY[m] = 25.5f - 0.05f * points[m].Y;

            cube[m].name = texts[m];
            // The tag is how the final FindGameObjectsWithTag call collects these cubes.
            cube[m].tag = "gezi";
            cube[m].GetComponent<Transform>().position = new Vector3(0, iconY[m], iconZ[m]);
            // Point coordinates are ints, so these divisions truncate. With 76 px per column and
            // 84 px per row, point (98, 86) gives cell (1, 1) and (22, 2) gives (0, 0). Because
            // cells are whole numbers, the == tests below match only exact offsets.
            a[m] = new Vector2((points[m].X - 22) / 76, (points[m].Y - 2) / 84);
        }
        

        // Match flags for the shape checks. Each block sets some of them to 1 and resets them
        // afterwards, so one block or icon does not carry flags into the next.
        int jc1 = 0, jc2 = 0;

        int ssh1 = 0, ssh2 = 0, ssh3 = 0, ssh4 = 0, ssh5 = 0;

        int jijiao1 = 0, jijiao2 = 0, jijiao3 = 0;

        int grass1 = 0, grass2 = 0, grass3 = 0;

        int yuanben1 = 0;

        int bang1 = 0, bang2 = 0, bang3 = 0, bang4 = 0;

        int quanguo = 0, ldaojiao1 = 0, ldaojiao2 = 0, ldaojiao3 = 0, ldaojiao4 = 0,
        hengxieleft = 0;

        // For each icon i, a series of shape checks runs. Each one scans all icons j and stops at
        // the first j whose offset from i is in a blocking set. The shape matches when all its
        // required flags are 1. Offset (0, 0), which is icon i itself, belongs to no set.
        for (int i = 0; i < length; i++)
        {
            for (int j = 0; j < length; j++)
            {
                // Needs (0, 1), the cell below, and (−1, 0), the cell to the left. The cell above,
                // the cell to the right, and the cells around that pair block it.
                if (a[j] - a[i] == new Vector2(1, 0) || a[j] - a[i] == new Vector2(-2, 0) || a[j] - a[i] == new Vector2(0, -1) || a[j] - a[i] == new Vector2(-1, -1) || a[j] - a[i] == new Vector2(-1, 1) || a[j] - a[i] == new Vector2(0, 2) || a[j] - a[i] == new Vector2(1, 1))
                {
                    jc1 = 0;
                    break;
                }

                if (a[j] - a[i] == new Vector2(0, 1)) jc1 = 1;
                if (a[j] - a[i] == new Vector2(-1, 0)) jc2 = 1;
            }

            if (jc1 + jc2 == 2)
            {
                GameObject sunshizhou = GameObject.Instantiate(滚轮);
                sunshizhou.name = "顺时针滚轮";
                // Half a row (2.1) down and half a column (1.9) left puts the piece on the corner
                // shared by the icon and its two neighbours. A full row is 4.2 units and a full
                // column 3.8 units, which is 84 px and 76 px times 0.05.
                sunshizhou.GetComponent<Transform>().position = new Vector3(0, iconY[i] - 2.1f, iconZ[i] - 1.9f);
                // Renderer.material gives this instance its own material, so the color change does
                // not affect the prefab's shared material.
                sunshizhou.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.5f);
                sunshizhou.transform.parent = cube[i].transform;
                // This is set after parenting, so the scale is relative to the icon cube.
                sunshizhou.transform.localScale = new Vector3(12, 0.3f, 12);
            }

            jc1 = 0; jc2 = 0;

            for (int j = 0; j < length; j++)
            {
                // The same check mirrored: it needs the cell below and the cell to the right.
                if (a[j] - a[i] == new Vector2(-1, 0) || a[j] - a[i] == new Vector2(0, -1) || a[j] - a[i] == new Vector2(1, -1) || a[j] - a[i] == new Vector2(0, 2) || a[j] - a[i] == new Vector2(-1, 1) || a[j] - a[i] == new Vector2(1, 1) || a[j] - a[i] == new Vector2(2, 0))
                {
                    break;
                }

                if (a[j] - a[i] == new Vector2(0, 1)) ssh1 = 1;
                if (a[j] - a[i] == new Vector2(1, 0)) ssh2 = 1;
            }

            if (ssh1 + ssh2 == 2)
            {
                GameObject sunshizhou2 = GameObject.Instantiate(滚轮2);
                sunshizhou2.name = "顺时针滚轮";
                // Half a step down and half a step right puts the piece on the corner toward the
                // right-hand neighbour.
                sunshizhou2.GetComponent<Transform>().position = new Vector3(0, iconY[i] - 2.1f, iconZ[i] + 1.9f);
                sunshizhou2.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);
                sunshizhou2.transform.parent = cube[i].transform;
                sunshizhou2.transform.localScale = new Vector3(12, 0.3f, 12);
            }

            ssh1 = 0; ssh2 = 0;

            for (int j = 0; j < length; j++)
            {
                // Needs the left, right and lower cells together, a T under the icon. The cell
                // above, the four diagonals, the cells two over on either side and the cell two
                // below block it.
                if (a[j] - a[i] == new Vector2(0, -1) || a[j] - a[i] == new Vector2(1, -1) || a[j] - a[i] == new Vector2(-1, -1) || a[j] - a[i] == new Vector2(2, 0) || a[j] - a[i] == new Vector2(-2, 0) || a[j] - a[i] == new Vector2(1, 1) || a[j] - a[i] == new Vector2(-1, 1) || a[j] - a[i] == new Vector2(0, 2))
                {
                    break;
                }

                if (a[j] - a[i] == new Vector2(0, 1)) ssh3 = 1;
                if (a[j] - a[i] == new Vector2(1, 0)) ssh4 = 1;
                if (a[j] - a[i] == new Vector2(-1, 0)) ssh5 = 1;
            }

            if (ssh3 + ssh4 + ssh5 == 3)
            {
                GameObject guajian = GameObject.Instantiate(挂);
                guajian.name = "挂蓝";
                // Placed 6.5 units below the icon, past the lower neighbour's centre at 4.2.
                guajian.GetComponent<Transform>().position = new Vector3(0, iconY[i] - 6.5f, iconZ[i]);
                guajian.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.5f);
                guajian.transform.parent = cube[i].transform;
            }

            ssh3 = 0; ssh4 = 0; ssh5 = 0;

            for (int j = 0; j < length; j++)
            {
                // The same T flipped upside down: it needs the left, right and upper cells, and
                // the blocking cells are mirrored vertically.
                if (a[j] - a[i] == new Vector2(0, 1) || a[j] - a[i] == new Vector2(1, 1) || a[j] - a[i] == new Vector2(-1, 1) || a[j] - a[i] == new Vector2(2, 0) || a[j] - a[i] == new Vector2(-2, 0) || a[j] - a[i] == new Vector2(1, -1) || a[j] - a[i] == new Vector2(-1, -1) || a[j] - a[i] == new Vector2(0, -2))
                {
                    break;
                }
                if (a[j] - a[i] == new Vector2(0, -1)) jijiao1 = 1;
                if (a[j] - a[i] == new Vector2(1, 0)) jijiao2 = 1;
                if (a[j] - a[i] == new Vector2(-1, 0)) jijiao3 = 1;
            }

            if (jijiao1 + jijiao2 + jijiao3 == 3)
            {
                GameObject tanhuangcao = GameObject.Instantiate(弹簧);
                tanhuangcao.name = "弹簧草";
                // Placed 6.5 above the icon instead of below.
                tanhuangcao.GetComponent<Transform>().position = new Vector3(0, iconY[i] + 6.5f, iconZ[i]);
                tanhuangcao.GetComponent<Renderer>().material.color = new Color(0, 1, 0, 0.5f);
                tanhuangcao.transform.parent = cube[i].transform;
            }

            jijiao1 = 0; jijiao2 = 0; jijiao3 = 0;

            for (int j = 0; j < length; j++)
            {
                // Needs the outline of a 4-column by 3-row rectangle with the icon at its top-left
                // corner. That means the rest of the top row (1..3, 0), the bottom row (0..3, 2),
                // and the side cells (0, 1) and (3, 1). The inner cells (1, 1) and (2, 1) block
                // it, as does a ring of cells just outside.
                if (a[j] - a[i] == new Vector2(-1, 0) || a[j] - a[i] == new Vector2(-1, 1) || a[j] - a[i] == new Vector2(-1, 2) || a[j] - a[i] == new Vector2(0, -1) || a[j] - a[i] == new Vector2(0, 3) || a[j] - a[i] == new Vector2(1, -1) || a[j] - a[i] == new Vector2(1, 1) || a[j] - a[i] == new Vector2(1, 3) || a[j] - a[i] == new Vector2(2, -1) || a[j] - a[i] == new Vector2(2, 1) || a[j] - a[i] == new Vector2(2, 3) || a[j] - a[i] == new Vector2(3, -1) || a[j] - a[i] == new Vector2(3, 3) || a[j] - a[i] == new Vector2(4, 0) || a[j] - a[i] == new Vector2(4, 1) || a[j] - a[i] == new Vector2(4, 2))
                {
                    break;
                }

                if (a[j] - a[i] == new Vector2(2, 0)) grass1 = 1;
                if (a[j] - a[i] == new Vector2(1, 0)) grass2 = 1;
                if (a[j] - a[i] == new Vector2(3, 0)) grass3 = 1;
                if (a[j] - a[i] == new Vector2(0, 1)) yuanben1 = 1;
                if (a[j] - a[i] == new Vector2(0, 2)) bang1 = 1;
                if (a[j] - a[i] == new Vector2(1, 2)) bang2 = 1;
                if (a[j] - a[i] == new Vector2(3, 2)) bang3 = 1;
                if (a[j] - a[i] == new Vector2(2, 2)) bang4 = 1;
                if (a[j] - a[i] == new Vector2(3, 1)) quanguo = 1;
            }

            if (grass1 + grass2 + grass3 + yuanben1 + bang1 + bang2 + bang3
            + bang4 + quanguo == 9)
            {
                // A plain primitive cube is placed on the top-left icon and parented to it.
                // Nothing marks the rest of the outline.
                GameObject yuanbencao = GameObject.CreatePrimitive(PrimitiveType.Cube);
                yuanbencao.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                yuanbencao.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);
                yuanbencao.transform.parent = cube[i].transform;
            }

            grass1 = 0; grass2 = 0; grass3 = 0; yuanben1 = 0;
            bang1 = 0; bang2 = 0; bang3 = 0; bang4 = 0; quanguo = 0;

            for (int j = 0; j < length; j++)
            {
                // Needs a 3-column by 4-row outline from the icon at top-left: (1, 0) and (2, 0),
                // the left column (0, 1..3), the bottom cells (1, 3) and (2, 3), and (2, 2). The
                // cells (1, 1) and (1, 2) must be empty, and (2, 1) is not checked.
                if (a[j] - a[i] == new Vector2(-1, 0) || a[j] - a[i] == new Vector2(-1, 1) || a[j] - a[i] == new Vector2(-1, 2) || a[j] - a[i] == new Vector2(-1, 3) || a[j] - a[i] == new Vector2(0, -1) || a[j] - a[i] == new Vector2(0, 4) || a[j] - a[i] == new Vector2(1, -1) || a[j] - a[i] == new Vector2(1, 1) || a[j] - a[i] == new Vector2(1, 2) || a[j] - a[i] == new Vector2(1, 4) || a[j] - a[i] == new Vector2(2, -1) || a[j] - a[i] == new Vector2(2, 4) || a[j] - a[i] == new Vector2(3, 0) || a[j] - a[i] == new Vector2(3, 1) || a[j] - a[i] == new Vector2(3, 2) || a[j] - a[i] == new Vector2(3, 3))
                {
                    break;
                }

                if (a[j] - a[i] == new Vector2(2, 0)) grass1 = 1;
                if (a[j] - a[i] == new Vector2(1, 0)) grass2 = 1;
                if (a[j] - a[i] == new Vector2(0, 3)) yuanben1 = 1;
                if (a[j] - a[i] == new Vector2(0, 1)) bang1 = 1;
                if (a[j] - a[i] == new Vector2(0, 2)) bang2 = 1;
                if (a[j] - a[i] == new Vector2(1, 3)) bang3 = 1;
                if (a[j] - a[i] == new Vector2(2, 3)) bang4 = 1;
                if (a[j] - a[i] == new Vector2(2, 2)) quanguo = 1;
                // (1, 3) sets both bang3 and hengxieleft, so eight occupied cells produce the sum
                // of nine required below.
                if (a[j] - a[i] == new Vector2(1, 3)) hengxieleft = 1;

            }

            if (grass1 + grass2 + yuanben1 + bang1 + bang2 + bang3 + bang4 + quanguo + hengxieleft == 9)
            {
                GameObject yuanbencao2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
                yuanbencao2.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                yuanbencao2.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);
                yuanbencao2.transform.parent = cube[i].transform;
            }
            grass1 = 0; grass2 = 0; yuanben1 = 0; bang1 = 0; bang2 = 0; bang3 = 0; bang4 = 0;
            quanguo = 0; hengxieleft = 0;

            for (int j = 0; j < length; j++)
            {

                // Needs a straight row of four: the icon plus (1, 0), (2, 0) and (3, 0). The cells
                // directly above and below each of the four, and the cells just past each end,
                // block it.
                if (a[j] - a[i] == new Vector2(-1, 0) || a[j] - a[i] == new Vector2(0, -1) || a[j] - a[i] == new Vector2(0, 1) || a[j] - a[i] == new Vector2(1, -1) || a[j] - a[i] == new Vector2(1, 1) || a[j] - a[i] == new Vector2(2, -1) || a[j] - a[i] == new Vector2(2, 1) || a[j] - a[i] == new Vector2(3, -1) || a[j] - a[i] == new Vector2(3, 1) || a[j] - a[i] == new Vector2(4, 0))
                {
                    break;
                }

                if (a[j] - a[i] == new Vector2(1, 0)) 
                {
                    grass1 = 1;
                    // recondgrass records which icon occupies each of the three cells, so the
                    // pieces can be parented to those icons.
                    recondgrass[0] = j;
                }
                if (a[j] - a[i] == new Vector2(2, 0)) 
                {
                    grass2 = 1;
                    recondgrass[1] = j;
                }
                if (a[j] - a[i] == new Vector2(3, 0)) 
                {
                    grass3 = 1;
                    recondgrass[2] = j;
                }
            }

            if (grass1 + grass2 + grass3 == 3)
            {
                // Each match creates four new instances and overwrites whatever cube7 held from a
                // previous match.
                cube7[0] = GameObject.Instantiate(草);
                cube7[1] = GameObject.Instantiate(草);
                cube7[2] = GameObject.Instantiate(草);
                cube7[3] = GameObject.Instantiate(草);

                for (int c = 0; c < 4; c++)
                {
                    // One piece per column: they are 3.8 units apart, one 76 px column each, and
                    // 2.2 above the icons.
                    cube7[c].GetComponent<Transform>().position = new Vector3(0, iconY[i] + 2.2f, iconZ[i] + c * 3.8f);
                }

                // Each piece is parented to the icon in its own column, so moving one icon moves
                // only its piece.
                cube7[0].transform.parent = cube[i].transform;
                cube7[1].transform.parent = cube[recondgrass[0]].transform;
                cube7[2].transform.parent = cube[recondgrass[1]].transform;
                cube7[3].transform.parent = cube[recondgrass[2]].transform;
            }

            grass1 = 0; grass2 = 0; grass3 = 0;

            for (int j = 0; j < length; j++)
            {

                // Every cell within two steps in both directions blocks this check except the four
                // diagonal neighbours, which are the cells it counts. Flag 1 is up-left, 2 is
                // down-left, 3 is down-right and 4 is up-right, since y counts downward.
                if (a[j] - a[i] == new Vector2(-2, -2) || a[j] - a[i] == new Vector2(-2, -1) || a[j] - a[i] == new Vector2(-2, 0) || a[j] - a[i] == new Vector2(-2, 1) || a[j] - a[i] == new Vector2(-2, 2) || a[j] - a[i] == new Vector2(-1, -2) || a[j] - a[i] == new Vector2(-1, 0) || a[j] - a[i] == new Vector2(-1, 2) || a[j] - a[i] == new Vector2(0, -2) || a[j] - a[i] == new Vector2(0, -1) || a[j] - a[i] == new Vector2(0, 1) || a[j] - a[i] == new Vector2(0, 2) || a[j] - a[i] == new Vector2(1, 2) || a[j] - a[i] == new Vector2(1, -2) || a[j] - a[i] == new Vector2(1, 0) || a[j] - a[i] == new Vector2(2, 2) || a[j] - a[i] == new Vector2(2, -2) || a[j] - a[i] == new Vector2(2, 0) || a[j] - a[i] == new Vector2(2, -1) || a[j] - a[i] == new Vector2(2, 1))
                {
                    break;
                }

                if (a[j] - a[i] == new Vector2(-1, -1)) ldaojiao1 = 1;
                if (a[j] - a[i] == new Vector2(-1, 1)) ldaojiao2 = 1;
                if (a[j] - a[i] == new Vector2(1, 1)) ldaojiao3 = 1;
                if (a[j] - a[i] == new Vector2(1, -1)) ldaojiao4 = 1;
            }

            // With all four diagonals present, or fewer than two, nothing is placed.
            if (ldaojiao1 + ldaojiao2 + ldaojiao3 + ldaojiao4 != 4)
            {
                if (ldaojiao1 + ldaojiao2 + ldaojiao3 + ldaojiao4 == 3)
                {
                    // With three diagonals, the missing one picks the direction. The second cube
                    // is offset one diagonal step away from the missing corner: 4.2 in Y and 3.8
                    // in Z, matching the 84 px × 0.05 row and 76 px × 0.05 column. These cubes are
                    // not parented, so they are not part of any "gezi" cube's hierarchy.
                    if (ldaojiao1 == 0)
                    {
                        GameObject hengxie = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                        hengxie.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);

                        GameObject hengxie2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        // Missing up-left: the second cube goes one row down and one column right,
                        // which is the down-right diagonal.
                        hengxie2.GetComponent<Transform>().position = new Vector3(0, iconY[i] - 4.2f, iconZ[i] + 3.8f);
                        hengxie2.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.5f);
                    }
                    else if (ldaojiao4 == 0)
                    {
                        GameObject hengxie = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                        hengxie.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);

                        GameObject hengxie2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie2.GetComponent<Transform>().position = new Vector3(0, iconY[i] - 4.2f, iconZ[i] - 3.8f);
                        hengxie2.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.5f);
                    }
                    else if (ldaojiao3 == 0)
                    {
                        GameObject hengxie = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                        hengxie.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);

                        GameObject hengxie2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie2.GetComponent<Transform>().position = new Vector3(0, iconY[i] + 4.2f, iconZ[i] - 3.8f);
                        hengxie2.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.5f);
                    }
                    else if (ldaojiao2 == 0)
                    {
                        GameObject hengxie = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                        hengxie.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);

                        GameObject hengxie2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie2.GetComponent<Transform>().position = new Vector3(0, iconY[i] + 4.2f, iconZ[i] + 3.8f);
                        hengxie2.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.5f);
                    }
                }
                else if (ldaojiao1 + ldaojiao2 + ldaojiao3 + ldaojiao4 == 2)
                {
                    // With two diagonals on the same side, the second cube goes two steps away on
                    // that axis: 8.4 is two rows and 7.6 is two columns. Opposite-corner pairs
                    // fall through and place nothing.
                    if (ldaojiao1 == 1 && ldaojiao4 == 1)
                    {
                        GameObject hengxie = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                        hengxie.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);

                        GameObject hengxie2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        // Both upper corners are present, so the second cube goes two rows down.
                        hengxie2.GetComponent<Transform>().position = new Vector3(0, iconY[i] - 8.4f, iconZ[i]);
                        hengxie2.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.5f);
                    }
                    else if (ldaojiao1 == 1 && ldaojiao2 == 1)
                    {
                        GameObject hengxie = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                        hengxie.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);

                        GameObject hengxie2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie2.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i] + 7.6f);
                        hengxie2.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.5f);
                    }
                    else if (ldaojiao4 == 1 && ldaojiao3 == 1)
                    {
                        GameObject hengxie = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                        hengxie.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);

                        GameObject hengxie2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie2.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i] - 7.6f);
                        hengxie2.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.5f);
                    }
                    else if (ldaojiao3 == 1 && ldaojiao2 == 1)
                    {
                        GameObject hengxie = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                        hengxie.GetComponent<Renderer>().material.color = new Color(1, 0, 1, 0.5f);

                        GameObject hengxie2 = GameObject.CreatePrimitive(PrimitiveType.Cube);
                        hengxie2.GetComponent<Transform>().position = new Vector3(0, iconY[i] + 8.4f, iconZ[i]);
                        hengxie2.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.5f);
                    }
                }
            }
            // Clears the diagonal flags before the candle check and the next icon.
            ldaojiao1 = 0; ldaojiao2 = 0; ldaojiao3 = 0; ldaojiao4 = 0;

            //蜡烛
            if (a[i].y < 6)
            {
                // Only rows 0 to 5 reach here. For example, a point with Y = 506 lands in row (506
                // − 2) / 84 = 6 and is skipped. A candle needs all eight surrounding cells to be
                // empty.
                isLight = true;
                for (int j = 0; j < length; j++)
                {
                    if (a[j] - a[i] == new Vector2(-1, -1) || a[j] - a[i] == new Vector2(-1, 0) || a[j] - a[i] == new Vector2(-1, 1) || a[j] - a[i] == new Vector2(0, 1) || a[j] - a[i] == new Vector2(0, -1) || a[j] - a[i] == new Vector2(1, 0) || a[j] - a[i] == new Vector2(1, 1) || a[j] - a[i] == new Vector2(1, -1))
                    {
                        isLight = false;
                        break;
                    }
                }

                if (isLight == true)
                {
                    GameObject zhulang = GameObject.Instantiate(蜡烛);
                    zhulang.name = "Candle";
                    zhulang.GetComponent<Transform>().position = new Vector3(0, iconY[i], iconZ[i]);
                    zhulang.GetComponent<Renderer>().material.color = new Color(1, 0, 0, 0.5f);
                    // Transform.Find returns null when the cube has no "cubeface" child, and
                    // GetComponent on null would throw, so the Cube prefab must carry that child.
                    // Destroy removes the collider at the end of the frame.
                    Destroy(cube[i].transform.Find("cubeface").GetComponent<BoxCollider>());
                    zhulang.transform.parent = cube[i].transform;
                }
            }
        }
        // This runs after every icon cube has been tagged. FindGameObjectsWithTag returns only
        // active objects, so any other active "gezi" objects in the scene are included too. The
        // resulting array replaces whatever Mouse.AllObject held.
        Ori.GetComponent<Mouse>().AllObject = GameObject.FindGameObjectsWithTag("gezi");
    }

	/// <summary>
	/// Indices of the three right-hand neighbours found by the row-of-four check. They are
	/// overwritten on each scan that sees those cells.
	/// </summary>
	public int[] recondgrass = new int[3];
}
