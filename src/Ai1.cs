/*
 * Drives one enemy unit that moves between grid cells in world space. The ai1, ai2 and ai3 flags
 * choose its behaviour: ai1 patrols a looping waypoint list and, once the player is spotted, sets
 * every unit in the parent stage to chase; ai2 fires arrows at the player; ai3 closes in and
 * throws one rope. Nothing acts until something outside this class sets move. Each such request
 * either advances the 移动间隔辅助 counter or runs the enabled behaviours, and those behaviours only
 * update end. Every frame the unit then slides toward end at speed units per second.
 */
using UnityEngine;

public class Ai1 : MonoBehaviour {
	public float speed = 1;//速度
	/// <summary>
	/// Set true by this or another Ai1 when the player is spotted. It switches the ai1 branch from
	/// patrol to chase, and nothing here clears it.
	/// </summary>
	public bool see;
    /// <summary>
    /// Latch that lets the see-triggered setup in Update run once. It starts true and is set false
    /// after that run.
    /// </summary>
    public bool a = true; 
	public Material mater1;//历史材质
    public Material mater2;//搜索材质
    public Material mater3;//追击材质
    /// <summary>
    /// The unit destroys itself once HP drops to 0 or below.
    /// </summary>
    public float HP = 1;//康艾所造成的伤害(不要再调)
    /// <summary>
    /// The ai1 branch indexes this directly, so it must be non-empty for that branch. Each waypoint
    /// becomes end through the grid-to-world formula used below.
    /// </summary>
    public Vector3[] path;//路径(按1·1·1坐标系录入)
    /// <summary>
    /// Index of the waypoint last made the target. Patrol advances it before use, so a unit
    /// starting at 0 heads first for path[1].
    /// </summary>
    public int paths;//当前路径
    /// <summary>
    /// Awake sets this to the start position, so the unit stays put until a behaviour changes it.
    /// </summary>
    public Vector3 end;//终点
    public GameObject player;//玩家(选择康艾)
    public bool move;//是否移动
    /// <summary>
    /// Facing in degrees for the patrol sight check. It is flipped by 180 at waypoints 7 and 0,
    /// then compared with the player's bearing.
    /// </summary>
    public float angle;//计算两个的相对位置是否同向
    /// <summary>
    /// Grid cell that the chase and ai3 steps move from. It becomes the current waypoint when see
    /// first turns true, and ai3 steps from whatever value it already holds.
    /// </summary>
    public Vector3 find;//大概路径(当目标是自己无法到达的位置时发挥作用)
    public int 移动间隔;//表示多少帧后运动
    /// <summary>
    /// Counts move requests since the last action. Only the ai1 and ai2 branches reset it to 0.
    /// </summary>
    private int 移动间隔辅助;
    public GameObject arrow;//箭头
    //高射炮
    public bool ai1;//高射炮
    public bool ai2;//高射炮
    //地鼠
    public bool ai3;//地鼠
    public float 生命;
    public float 体力;
    public float 意志;
    public float 敌意;
    public float 自由;
    public float 适应;
    public float H;//Health
    public float A;//Atack
    public float B;//Brain
    public float S;//Step
    public float C;//Confusion
    public float D;//Dexterity
    /// <summary>
    /// ai3 can throw a rope only while this is true, and the throw clears it.
    /// </summary>
    public bool haveRope;
    public GameObject rope;
    private void Awake()
    {
        生命 = H;
        end = transform.position;
    }
    void Update () {
        if (HP <= 0)
        {
            // Destroy takes effect after this frame's updates, so the rest of Update still runs
            // this frame.
            Destroy(gameObject);
        }
        if (see == true && a == true) {
            GetComponent<MeshRenderer>().material = mater2;//设置为搜索材质
            // Chasing starts from the grid cell of the waypoint the unit last targeted.
            find = path[paths];
            a = false;
        }
        if (move == true) {
            // Example: with 移动间隔 = 2, two requests take the counter 0→1→2 and the third request
            // acts. When the acting branch resets the counter, the unit acts on every third
            // request.
            if (移动间隔辅助 < 移动间隔)//表示多少帧后运动
            {
                移动间隔辅助++;
            }
            else {
                if (ai2)
                {
                    // The arrow is parented to this unit and aimed along the normalized direction
                    // to the player.
                    GameObject go = Instantiate(arrow, this.transform.position, transform.rotation);
                    go.transform.parent = gameObject.transform;
                    Vector3 toPlayer = player.transform.position - transform.position;
                    toPlayer.Normalize();
                    // 57.3 is roughly degrees per radian, and yaw is 180 minus the player's
                    // heading in the x-z plane. A player along +x gives atan2(0,1) = 0 and yaw
                    // 180; one along +z gives about 90.
                    go.GetComponent<Transform>().localEulerAngles = new Vector3(0, 180 - Mathf.Atan2(toPlayer.z, toPlayer.x) * 57.3f, 90);
                    // The arrow flies at the unit's own speed.
                    go.GetComponent<Rigidbody>().velocity = toPlayer * speed;
                    Destroy(go, 3);//箭的消失
                    移动间隔辅助 = 0;
                }
                if (ai1)
                {
                    移动间隔辅助 = 0;
                    if (see == false)//没找到则循环
                    {
                        // Wrap-around: with 8 waypoints, paths runs 1, 2, …, 7, 0, 1, …
                        if (paths < path.Length - 1)
                        {
                            paths++;
                        }
                        else
                        {
                            paths = 0;
                        }
                        // Grid-to-world conversion shared by every branch: x' = x + 0.5y + 0.5z,
                        // y' = 0.8165y, z' = 0.866z + 0.866y/3. For example, grid (2,0,2) becomes
                        // (3, 0, 1.732) and (0,3,2) becomes (2.5, 2.4495, 2.598).
                        end = new Vector3(path[paths].x + path[paths].y * 0.5f + path[paths].z * 0.5f, path[paths].y * 0.8165f, path[paths].z * 0.866f + path[paths].y * 0.866f / 3);
                        if (paths == 7 || paths == 0)//特别的路径
                        {
                            // Flips by 180 while staying in the -180..180 range: 30 becomes -150
                            // and -150 becomes 30. Over a lap that reaches both waypoint 7 and 0,
                            // the two flips cancel.
                            if (angle < 0)
                            {
                                angle += 180;
                            }
                            else
                            {
                                angle -= 180;
                            }
                        }
                        // Player is spotted when the bearing from the waypoint to the player lies
                        // within 31 degrees of angle, across the ±180 seam too; the x + z/2, 0.866z
                        // terms project grid offsets onto the plane.
                        if (Mathf.Abs(Mathf.DeltaAngle(angle, 57.3f * Mathf.Atan2(player.GetComponent<IFASelf>().ifapos.x - path[paths].x + 0.5f * (player.GetComponent<IFASelf>().ifapos.z - path[paths].z), 0.866f * (player.GetComponent<IFASelf>().ifapos.z - path[paths].z)))) <= 31)
                        {
                            // The check measures from the waypoint just targeted, not the unit's
                            // position, and uses neither distance nor y. Example: with angle 0,
                            // player offset (0,0,2) gives atan2(1, 1.732) ≈ 30, which spots;
                            // offset (2,0,0) gives 90, which does not. A spot sets see on every
                            // Ai1 in the parent stage's ai array.
                            for (int i = 0; i < transform.parent.GetComponent<stage>().ai.Length; i++)//搜索到玩家则所有怪物都是搜索模式
                            {
                                transform.parent.GetComponent<stage>().ai[i].GetComponent<Ai1>().see = true;
                            }
                        }
                    }
                    else//玩家前往点的路径
                    {
                        // Chase moves find one grid step toward the player's ifapos. Only x and z
                        // change, and the step is one of six: ±x, ±z, (1,0,-1) or (-1,0,1).
                        Vector3 offset = player.GetComponent<IFASelf>().ifapos - find;
                        if (offset.x >= 0)
                        {
                            if (offset.z >= 0)
                            {
                                // Ties go to +x, and a zero offset also takes the +x step.
                                if (offset.x >= offset.z)
                                {
                                    find += new Vector3(1, 0, 0);
                                }
                                else
                                {
                                    find += new Vector3(0, 0, 1);
                                }
                            }
                            else
                            {
                                // Examples: offset (3,0,-1) passes 3 ≥ 2 and steps +x. (1,0,-3)
                                // fails that but passes 3 ≥ 2 and steps -z. (1,0,-1) fails both
                                // and takes the (1,0,-1) step.
                                if (offset.x >= -2 * offset.z)
                                {
                                    find += new Vector3(1, 0, 0);
                                }
                                else if (-offset.z >= 2 * offset.x)
                                {
                                    find += new Vector3(0, 0, -1);
                                }
                                else
                                {
                                    find += new Vector3(1, 0, -1);
                                }
                            }
                        }
                        else
                        {
                            if (offset.z >= 0)
                            {
                                // Mirror of the case above: (-3,0,1) steps -x, (-1,0,3) steps +z,
                                // and (-1,0,1) takes (-1,0,1).
                                if (offset.x < -2 * offset.z)
                                {
                                    find += new Vector3(-1, 0, 0);
                                }
                                else if (offset.z > -2 * offset.x)
                                {
                                    find += new Vector3(0, 0, 1);
                                }
                                else
                                {
                                    find += new Vector3(-1, 0, 1);
                                }
                            }
                            else
                            {
                                // When both are negative, the larger magnitude wins: (-1,0,-3)
                                // steps -z and (-3,0,-1) steps -x. A tie steps -x.
                                if (offset.x > offset.z)
                                {
                                    find += new Vector3(0, 0, -1);
                                }
                                else
                                {
                                    find += new Vector3(-1, 0, 0);
                                }
                            }
                        }
                        // The chase target is the world position of the new find cell.
                        end = new Vector3(find.x + find.y * 0.5f + find.z * 0.5f, find.y * 0.8165f, find.z * 0.866f + find.y * 0.866f / 3);
                    }
                }
                if (ai3)
                {
                    // ai3 measures the player's planar distance from find with the sight-check
                    // projection. Offset (2,0,2) gives sqrt(3² + 1.732²) ≈ 3.46, which is above 3,
                    // so it steps. (1,0,2) gives sqrt(7) ≈ 2.65, which throws the rope if one is
                    // left. At 2 or less, or with no rope, it steps as well.
                    Vector3 offset = player.GetComponent<IFASelf>().ifapos - find;
                    if (Mathf.Pow(Mathf.Pow(offset.x + 0.5f * offset.z, 2) + Mathf.Pow(0.866f * offset.z, 2), 0.5f) > 3)
                    {
                        // Same six-way step as the chase branch.
                        if (offset.x >= 0)
                        {
                            if (offset.z >= 0)
                            {
                                if (offset.x >= offset.z)
                                {
                                    find += new Vector3(1, 0, 0);
                                }
                                else
                                {
                                    find += new Vector3(0, 0, 1);
                                }
                            }
                            else
                            {
                                if (offset.x >= -2 * offset.z)
                                {
                                    find += new Vector3(1, 0, 0);
                                }
                                else if (-offset.z >= 2 * offset.x)
                                {
                                    find += new Vector3(0, 0, -1);
                                }
                                else
                                {
                                    find += new Vector3(1, 0, -1);
                                }
                            }
                        }
                        else
                        {
                            if (offset.z >= 0)
                            {
                                if (offset.x < -2 * offset.z)
                                {
                                    find += new Vector3(-1, 0, 0);
                                }
                                else if (offset.z > -2 * offset.x)
                                {
                                    find += new Vector3(0, 0, 1);
                                }
                                else
                                {
                                    find += new Vector3(-1, 0, 1);
                                }
                            }
                            else
                            {
                                if (offset.x > offset.z)
                                {
                                    find += new Vector3(0, 0, -1);
                                }
                                else
                                {
                                    find += new Vector3(-1, 0, 0);
                                }
                            }
                        }
                    }
                    else if (Mathf.Pow(Mathf.Pow(offset.x + 0.5f * offset.z, 2) + Mathf.Pow(0.866f * offset.z, 2), 0.5f) > 2 && haveRope)
                    {
                        // The rope is thrown only once, because haveRope is cleared before
                        // spawning.
                        haveRope = false;
                        GameObject go=Instantiate(rope, transform.position, transform.rotation);
                        Vector3 toPlayer = player.transform.position - transform.position;
                        // The rope starts 20% of the way from the unit toward the player, is
                        // parented to the unit, flies at the unit's speed and is removed after 3
                        // seconds.
                        go.transform.position = this.transform.position + toPlayer * 0.2f;
                        go.transform.parent = gameObject.transform;
                        toPlayer.Normalize();
                        go.GetComponent<Rigidbody>().velocity = toPlayer * speed;
                        Destroy(go, 3);
                    }
                    else
                    {
                        // Within 2 cells, or with no rope left, ai3 keeps stepping toward the
                        // player.
                        if (offset.x >= 0)
                        {
                            if (offset.z >= 0)
                            {
                                if (offset.x >= offset.z)
                                {
                                    find += new Vector3(1, 0, 0);
                                }
                                else
                                {
                                    find += new Vector3(0, 0, 1);
                                }
                            }
                            else
                            {
                                if (offset.x >= -2 * offset.z)
                                {
                                    find += new Vector3(1, 0, 0);
                                }
                                else if (-offset.z >= 2 * offset.x)
                                {
                                    find += new Vector3(0, 0, -1);
                                }
                                else
                                {
                                    find += new Vector3(1, 0, -1);
                                }
                            }
                        }
                        else
                        {
                            if (offset.z >= 0)
                            {
                                if (offset.x < -2 * offset.z)
                                {
                                    find += new Vector3(-1, 0, 0);
                                }
                                else if (offset.z > -2 * offset.x)
                                {
                                    find += new Vector3(0, 0, 1);
                                }
                                else
                                {
                                    find += new Vector3(-1, 0, 1);
                                }
                            }
                            else
                            {
                                if (offset.x > offset.z)
                                {
                                    find += new Vector3(0, 0, -1);
                                }
                                else
                                {
                                    find += new Vector3(-1, 0, 0);
                                }
                            }
                        }
                    }
                    // After a rope throw find is unchanged, so end stays the same.
                    end = new Vector3(find.x + find.y * 0.5f + find.z * 0.5f, find.y * 0.8165f, find.z * 0.866f + find.y * 0.866f / 3);
                }
            }
            // The request is consumed here whether the unit acted or only advanced the counter. A
            // new move is needed for the next step.
            move = false;
        }
        // Moves at a constant speed toward end each frame until it is there.
        if (transform.position != end)//采用移动庭的方法使其匀速移动
        {
            // Time.deltaTime follows Time.timeScale, so TimeControl's pause (0) halts the slide
            // and its levels speed it up or slow it. MoveTowards never overshoots end.
            transform.position = Vector3.MoveTowards(transform.position, end, speed * Time.deltaTime);
        }
    }
}
