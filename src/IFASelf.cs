/*
 * Drives a player piece on a grid of six neighbours, one turn at a time. Update reads the keyboard
 * every frame and starts steps, slides, crouches, jumps and item actions. Each action that spends
 * a turn calls NextTime, which sets move on every AI piece and counts down the attack and jump
 * timers by Normaltime. The motion itself is done at the end of Update: the piece glides toward
 * moveend and the aiming cursor seepos glides toward end, and selfrun and isrun stay true until
 * each one arrives. Next checks whether any AI piece is left and resets the six neighbour markers.
 */
using UnityEngine;

public class IFASelf : MonoBehaviour
{
    /// <summary>
    /// Units per second for both the piece's glide toward moveend and the cursor's glide toward
    /// end.
    /// </summary>
    public float speed = 5;
    public float 生命;
    public float 体力;
    public float H = 261;
    public float 意志;
    public float 敌意;
    public float 自由;
    public float 适应;
    /// <summary>
    /// Used as the attacker's value in the bare-hand damage formula in Update; the target's B
    /// divides it.
    /// </summary>
    public float A = 156;
    public float B = 156;
    public float S = 216;
    public float C = 156;
    public float D = 156;
    /// <summary>
    /// Set by OnMouseEnter and cleared by OnMouseExit; OnGUI draws the info label only while it is
    /// true.
    /// </summary>
    public bool ifm;
    /// <summary>
    /// Shown with a "kg" suffix in the mouse-over label, together with mItem.
    /// </summary>
    public float m;
    /// <summary>
    /// Item slots read by index: V uses 0, B and M both use 3, N uses 2, I 4, K 5, O 6, L 7, P 8.
    /// The "d" action in Update also reads KillLight Energy from slot 0. An index past the array's
    /// length would throw when its key is pressed.
    /// </summary>
    public GameObject[] 道具;
    public float mItem;
    /// <summary>
    /// Set by Next to start pulling the six neighbour markers back out; cleared in Update once
    /// marker A is back at its full offset.
    /// </summary>
    public bool d;
    public GameObject 关卡;
    /// <summary>
    /// Target cell of the aiming cursor. Direction keys move it while aiming, and Return fires
    /// toward it.
    /// </summary>
    public Vector3 end;
    public GameObject seepos;
    /// <summary>
    /// True while seepos is still travelling to end, so the next cursor step waits until it
    /// arrives.
    /// </summary>
    public bool isrun;
    /// <summary>
    /// Toggled by Left Ctrl while aiming; while it is true, the direction keys no longer move end.
    /// </summary>
    public bool see;
    /// <summary>
    /// Holds the most recently spawned bullet or SetLine copy.
    /// </summary>
    public GameObject go;
    public GameObject SetLine;
    public GameObject seeSetLine;
    RaycastHit hit;
    /// <summary>
    /// Layer filter for the one-unit bare-hand raycast in Update.
    /// </summary>
    public LayerMask mask;
    public GUIStyle fontStyle = new GUIStyle();
    /// <summary>
    /// World position the piece glides to. Steps and slides set it to the current position plus one
    /// neighbour offset.
    /// </summary>
    public Vector3 moveend;
    public Vector2 save;
    /// <summary>
    /// Grid coordinates kept in step with moveend: D adds 1 to x, A takes 1 from x, E adds 1 to z,
    /// Z takes 1 from z, W does x-1 and z+1, and X does x+1 and z-1.
    /// </summary>
    public Vector3 ifapos;
    /// <summary>
    /// Marks that a key was pressed while S was held, so releasing S only clears it and does not
    /// spend a turn.
    /// </summary>
    public bool s;
    /// <summary>
    /// Armed by every call to a step method and cleared by a slide or by a plain S wait; while it
    /// is set, Q slides instead of crouching.
    /// </summary>
    public bool canSilp;
    /// <summary>
    /// Crouched or sliding state. It blocks the normal input branch, keeps NextTime from restoring
    /// the walking material, and lets Space stand up.
    /// </summary>
    public bool down;
    public bool up;
    public Material Silp;
    public Material Walk_Run;
    public Material Jump;
    /// <summary>
    /// Left Alt, Left Control and Left Shift (pressed with S held) select exactly one of these
    /// three; Update reads isAlt to allow jumping.
    /// </summary>
    public bool isShift;
    public bool isCtrl;
    public bool isAlt;
    /// <summary>
    /// Set to 0.2 by a slide, 0.5 by a crouch and 1.75 by standing up with Space.
    /// </summary>
    public float heightMax;
    public float heightMin;
    /// <summary>
    /// True from the start of a turn-spending action until the piece reaches moveend; while it is
    /// set, Update ignores the movement keys.
    /// </summary>
    public bool selfrun;
    /// <summary>
    /// Aiming mode: the scene light named "light" turns black, seepos is shown, and Return performs
    /// the held item's action.
    /// </summary>
    public bool realuse;
    public bool move;
    /// <summary>
    /// Turns of jump left. Space adds 0.4, and NextTime takes away Normaltime until it is at or
    /// below Normaltime, then clears move.
    /// </summary>
    public float movetime;
    public bool attack;
    /// <summary>
    /// While it is not zero, every item key is ignored. Equipping a new item with V or B adds 0.2,
    /// and NextTime counts it down.
    /// </summary>
    public float attacktime;
    /// <summary>
    /// Amount removed from attacktime and movetime on each turn by NextTime.
    /// </summary>
    public float Normaltime;
    /// <summary>
    /// Currently equipped item; null means bare hand. Its name picks the action Return performs.
    /// </summary>
    public GameObject have;
    public bool 沾水;
    public bool 烧伤;
    public bool 中毒;
    public bool 着迷;
    public bool 混乱;
    public bool 被入侵;
    public bool 麻痹;
    public bool 冰冻;
    public bool 睡眠;
    /// <summary>
    /// Of these status flags, Update reads 束缚, which blocks all movement input while it is set.
    /// </summary>
    public bool 束缚;
    public GameObject EleBullet;
    // Start is called before the first frame update
    void Start()
    {
        // Starting moveend at the current position keeps the glide at the end of Update from
        // pulling the piece anywhere on the first frame.
        moveend = transform.position;
    }
    // Update is called once per frame
    void Update()
    {
        // Movement keys are read only when the piece is idle: not travelling, not aiming, not
        // mid-jump, not 束缚 and not crouched. In any of those states, the else branch lets a tap of
        // S pass the turn.
        if (!selfrun && !realuse && !move && !束缚 && !down)
        {
            // Holding S turns the direction keys into aim-only: they rotate the Arrow without
            // moving. The angles are D 0, X 60, Z 120, A 180, W 240 and E 300, which are the
            // labels the Q switch below matches.
            if (Input.GetKey(KeyCode.S))
            {
                if (Input.GetKeyDown(KeyCode.W))
                {
                    s = true;
                    transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 240, 0);
                }
                if (Input.GetKeyDown(KeyCode.A))
                {
                    s = true;
                    transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 180, 0);
                }
                if (Input.GetKeyDown(KeyCode.E))
                {
                    s = true;
                    transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 300, 0);
                }
                if (Input.GetKeyDown(KeyCode.D))
                {
                    s = true;
                    transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 0);
                }
                if (Input.GetKeyDown(KeyCode.X))
                {
                    s = true;
                    transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 60, 0);
                }
                if (Input.GetKeyDown(KeyCode.Z))
                {
                    s = true;
                    transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 120, 0);
                }
                // The three modifier keys are exclusive: pressing one clears the other two.
                if (Input.GetKeyDown(KeyCode.LeftAlt))
                {
                    isAlt = true;
                    isCtrl = false;
                    isShift = false;
                    s = true;
                }
                if (Input.GetKeyDown(KeyCode.LeftControl))
                {
                    isAlt = false;
                    isCtrl = true;
                    isShift = false;
                    s = true;
                }
                if (Input.GetKeyDown(KeyCode.LeftShift))
                {
                    isAlt = false;
                    isCtrl = false;
                    isShift = true;
                    s = true;
                }
            }
            else
            {
                // Only one direction is taken per frame, checked in the order W, E, D, X, Z, A.
                // GetKey fires on every held frame, but once a step sets selfrun, the guard above
                // blocks further steps until the piece arrives.
                if (Input.GetKey(KeyCode.W))
                {
                    SW();
                }
                else if (Input.GetKey(KeyCode.E))
                {
                    SE();
                }
                else if (Input.GetKey(KeyCode.D))
                {
                    SD();
                }
                else if (Input.GetKey(KeyCode.X))
                {
                    SX();
                }
                else if (Input.GetKey(KeyCode.Z))
                {
                    SZ();
                }
                else if (Input.GetKey(KeyCode.A))
                {
                    SA();
                }
            }
            // A plain tap of S, with nothing pressed while it was held, waits one turn in place:
            // NextTime runs, but moveend stays where it is.
            if (Input.GetKeyUp(KeyCode.S))
            {
                if (s)
                {
                    s = false;
                }
                else
                {
                    selfrun = true;
                    NextTime();
                    transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().stayb = true;
                    canSilp = false;
                }
            }
            // After a step attempt, Q slides one cell in the Arrow's direction, provided that
            // neighbour's keyuse allows it. The slide lowers the piece (Silp material, collider
            // off) and leaves it crouched.
            if (canSilp)
            {
                if (Input.GetKeyDown(KeyCode.Q))
                {
                    // Unity normalizes localEulerAngles.y to the 0..360 range when read, so SE's
                    // -60 comes back as 300. The read-back may be a little off the set value, so it
                    // is rounded to whole degrees before it is matched against the case labels.
                    switch (Mathf.Round(transform.Find("Arrow").GetComponent<Transform>().localEulerAngles.y).ToString())
                    {
                        case "0":
                            if (transform.Find("D").GetComponent<moveOk>().keyuse)
                            {
                                // down is set before NextTime in each case, so NextTime does not
                                // switch the material back to Walk_Run or turn the collider on
                                // again during the slide.
                                moveend = transform.position + new Vector3(1, 0, 0);
                                ifapos.x++;
                                canSilp = false;
                                GetComponent<Renderer>().material = Silp;
                                GetComponent<Collider>().enabled = false;
                                if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3)
                                {
                                    关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
                                }
                                down = true;
                                transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().stayb = true;
                                selfrun = true;
                                NextTime();
                            }
                            break;
                        case "300":
                            if (transform.Find("E").GetComponent<moveOk>().keyuse)
                            {
                                moveend = transform.position + new Vector3(0.5f, 0, 0.866f);
                                ifapos.z++;
                                canSilp = false;
                                GetComponent<Renderer>().material = Silp;
                                GetComponent<Collider>().enabled = false;
                                if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3)
                                {
                                    关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
                                }
                                down = true;
                                transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().stayb = true;
                                selfrun = true;
                                NextTime();
                            }
                            break;
                        case "60":
                            if (transform.Find("X").GetComponent<moveOk>().keyuse)
                            {
                                moveend = transform.position + new Vector3(0.5f, 0, -0.866f);
                                ifapos.x++;
                                ifapos.z--;
                                canSilp = false;
                                GetComponent<Renderer>().material = Silp;
                                GetComponent<Collider>().enabled = false;
                                if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3)
                                {
                                    关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
                                }
                                down = true;
                                transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().stayb = true;
                                selfrun = true;
                                NextTime();
                            }
                            break;
                        case "120":
                            if (transform.Find("Z").GetComponent<moveOk>().keyuse)
                            {
                                moveend = transform.position + new Vector3(-0.5f, 0, -0.866f);
                                ifapos.z--;
                                canSilp = false;
                                GetComponent<Renderer>().material = Silp;
                                GetComponent<Collider>().enabled = false;
                                if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3)
                                {
                                    关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
                                }
                                down = true;
                                transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().stayb = true;
                                selfrun = true;
                                NextTime();
                            }
                            break;
                        case "180":
                            if (transform.Find("A").GetComponent<moveOk>().keyuse)
                            {
                                moveend = transform.position + new Vector3(-1, 0, 0);
                                ifapos.x--;
                                canSilp = false;
                                GetComponent<Renderer>().material = Silp;
                                GetComponent<Collider>().enabled = false;
                                if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3)
                                {
                                    关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
                                }
                                down = true;
                                transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().stayb = true;
                                selfrun = true;
                                NextTime();
                            }
                            break;
                        case "240":
                            if (transform.Find("W").GetComponent<moveOk>().keyuse)
                            {
                                moveend = transform.position + new Vector3(-0.5f, 0, 0.866f);
                                ifapos.x--;
                                ifapos.z++;
                                canSilp = false;
                                GetComponent<Renderer>().material = Silp;
                                GetComponent<Collider>().enabled = false;
                                if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3)
                                {
                                    关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
                                }
                                down = true;
                                transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().stayb = true;
                                selfrun = true;
                                NextTime();
                            }
                            break;
                    }
                    // This runs even when the neighbour was blocked or no case matched, so
                    // heightMax becomes 0.2 on every Q press while canSilp is set.
                    heightMax = 0.2f;
                }
            }
            else
            {
                // Without a prior step, Q crouches in place. It spends a turn but does not change
                // moveend.
                if (Input.GetKeyDown(KeyCode.Q))
                {
                    down = true;
                    heightMax = 0.5f;
                    selfrun = true;
                    transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().stayb = true;
                    NextTime();
                }
            }
        }
        else
        {
            if (Input.GetKeyDown(KeyCode.S))
            {
                NextTime();
            }
        }
        // While crouched, Space stands up. NextTime runs while down is still true, and then the
        // material and collider are restored by hand here.
        if (down)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                selfrun = true;
                heightMax = 1.75f;
                NextTime();
                transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().stayb = true;
                down = false;
                GetComponent<Renderer>().material = Walk_Run;
                GetComponent<Collider>().enabled = true;
            }
        }
        else if (isAlt)
        {
            // In Alt mode, Space jumps. If the stage's nextstage flag is set, that press only
            // clears the flag. The jump does not call NextTime itself; the jump lasts for the next
            // turns spent. For example, with Normaltime 0.2, movetime 0.4 drops to 0.2 on the
            // first turn and is cleared on the second.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (!move)
                {
                    if (GameObject.Find("关卡").GetComponent<recondStage>().nextstage)
                    {
                        GameObject.Find("关卡").GetComponent<recondStage>().nextstage = false;
                    }
                    else
                    {
                        move = true;
                        movetime += 0.4f;
                        GetComponent<Collider>().enabled = false;
                        GetComponent<Renderer>().material = Jump;
                    }
                }
            }
        }
        // V, when slot 0 holds an item: pressing V while that item is already held toggles aiming
        // mode. Otherwise the item is equipped, which adds 0.2 to attacktime and so locks the item
        // keys until NextTime brings attacktime back to 0. When slot 0 is empty, V toggles
        // bare-hand aiming instead.
        if (Input.GetKeyDown(KeyCode.V))
        {
            if (attacktime == 0)
            {
                if (道具[0] != null)
                {
                    if (have == 道具[0])
                    {
                        if (realuse)
                        {
                            realuse = false;
                            GameObject.Find("light").GetComponent<Light>().color = new Color(1, 1, 1);
                            seepos.SetActive(false);
                        }
                        else
                        {
                            realuse = true;
                            GameObject.Find("light").GetComponent<Light>().color = new Color(0, 0, 0);
                            seepos.SetActive(true);
                        }
                    }
                    else
                    {
                        attack = true;
                        attacktime += 0.2f;
                        have = 道具[0];
                    }
                }
                else
                {
                    attack = true;
                    if (realuse)
                    {
                        realuse = false;
                        GameObject.Find("light").GetComponent<Light>().color = new Color(1, 1, 1);
                        seepos.SetActive(false);
                    }
                    else
                    {
                        realuse = true;
                        // Entering bare-hand aiming clears have, so Return then takes the null
                        // (contact attack) case.
                        have = null;
                        GameObject.Find("light").GetComponent<Light>().color = new Color(0, 0, 0);
                        seepos.SetActive(true);
                    }
                }
            }
        }
        // B works like V for slot 3, but it does nothing when that slot is empty.
        if (Input.GetKeyDown(KeyCode.B))
        {
            if (attacktime == 0)
            {
                if (道具[3] != null)
                {
                    if (have == 道具[3])
                    {
                        if (realuse)
                        {
                            realuse = false;
                            GameObject.Find("light").GetComponent<Light>().color = new Color(1, 1, 1);
                            seepos.SetActive(false);
                        }
                        else
                        {
                            realuse = true;
                            GameObject.Find("light").GetComponent<Light>().color = new Color(0, 0, 0);
                            seepos.SetActive(true);
                        }
                    }
                    else
                    {
                        attack = true;
                        attacktime += 0.2f;
                        have = 道具[3];
                    }
                }
            }
        }
        // These keys only set attack when their slot is filled and attacktime is 0; they do not
        // equip anything or enter aiming mode.
        if (Input.GetKeyDown(KeyCode.N))
        {
            if (attacktime == 0)
            {
                if (道具[2] != null)
                {
                    attack = true;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.M))
        {
            if (attacktime == 0)
            {
                if (道具[3] != null)
                {
                    attack = true;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            if (attacktime == 0)
            {
                if (道具[4] != null)
                {
                    attack = true;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            if (attacktime == 0)
            {
                if (道具[5] != null)
                {
                    attack = true;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.O))
        {
            if (attacktime == 0)
            {
                if (道具[6] != null)
                {
                    attack = true;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.L))
        {
            if (attacktime == 0)
            {
                if (道具[7] != null)
                {
                    attack = true;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            if (attacktime == 0)
            {
                if (道具[8] != null)
                {
                    attack = true;
                }
            }
        }
        // Left Ctrl is read here only while aiming, and the modifier branch above runs only while
        // not aiming, so the two uses of the key never overlap.
        if (realuse)
        {
            if (Input.GetKeyDown(KeyCode.LeftControl))
            {
                if (see)
                {
                    see = false;
                }
                else
                {
                    see = true;
                }
            }
        }
        if (realuse)
        {
            // Return is ignored while the cursor target is the piece's own position. NextTime runs
            // before the action, so the turn is spent even when the action does nothing, as with 水
            // or 火, or with a raycast that misses.
            if (Input.GetKeyDown(KeyCode.Return)&&end!=transform.position)
            {
                NextTime();
                {
                    switch (have != null ? have.name : null)
                    {
                        case "水":
                            break;
                        case "火":
                            break;
                        // Fires a bullet from 20% of the way toward the target. The yaw comes from
                        // atan2 of the aim direction, and 57.3 turns radians into degrees (about
                        // 180/π). For example, end one unit along +x gives aim (1,0,0), a spawn
                        // 0.2 units out, atan2 = 0 and a yaw of 180. The bullet flies at 15
                        // units/s and is destroyed after 3 s.
                        case "雷":
                            {
                                Vector3 aim = end - transform.position;
                                go = Instantiate(EleBullet, transform.position + 0.2f * aim, transform.rotation);
                                go.transform.parent = transform;
                                aim.Normalize();
                                go.GetComponent<Transform>().localEulerAngles = new Vector3(0.0f, 180 - Mathf.Atan2(aim.z, aim.x) * 57.3f, 90.0f);
                                go.GetComponent<Rigidbody>().velocity = aim * 15;
                                Destroy(go, 3);
                                go.GetComponent<Renderer>().material.color = new Color(1, 1, 0);
                                realuse = false;
                                GameObject.Find("light").GetComponent<Light>().color = new Color(1, 1, 1);
                                seepos.SetActive(false);
                                GetComponent<IFASelf>().attack = false;
                            }
                            break;
                        case "d":
                            {
                                // Needs an Energy of at least 10. It spawns SetLine for 1 s, calls
                                // Next after 1 s through Invoke, and resets the Energy to 0. When
                                // the Energy is lower, nothing happens and aiming mode stays on.
                                if (道具[0].GetComponent<KillLight>().Energy > 9)
                                {
                                    go = Instantiate(SetLine, transform.position, seeSetLine.transform.rotation);
                                    Destroy(go, 1);
                                    Invoke("Next", 1);
                                    GetComponent<IFASelf>().attack = false;
                                    realuse = false;
                                    GameObject.Find("light").GetComponent<Light>().color = new Color(1, 1, 1);
                                    seepos.SetActive(false);
                                    道具[0].GetComponent<KillLight>().Energy = 0;
                                }
                            }
                            break;
                        case null:
                            // A bare-hand hit reaches 1 unit along seeSetLine's forward and needs
                            // an Ai1 on the collider it hits. Damage is 0.84 × A × 40 / target B;
                            // with A = 156 and B = 156 that is 33.6. On a miss, aiming mode stays
                            // on.
                            if (Physics.Raycast(transform.position, seeSetLine.transform.forward, out hit, 1, mask))
                            {
                                print(hit.collider.gameObject);
                                hit.collider.gameObject.GetComponent<Ai1>().生命 -= 0.84f * A * 40 / hit.collider.gameObject.GetComponent<Ai1>().B;
                                print("造成了" + (0.84f * A * 40 / hit.collider.gameObject.GetComponent<Ai1>().B).ToString() + "接触伤害");
                                realuse = false;
                                GameObject.Find("light").GetComponent<Light>().color = new Color(1, 1, 1);
                                seepos.SetActive(false);
                                GetComponent<IFASelf>().attack = false;
                            }
                            break;
                    }
                }
            }
            // While aiming, each direction key moves the cursor target by one neighbour offset.
            // These offsets match the piece's step offsets, and 0.5 and 0.866 are the cosine and
            // sine of 60 degrees, so each step has length 1. isrun holds off the next step until
            // seepos reaches end.
            if (!see && !isrun)
            {
                if (Input.GetKey(KeyCode.W))
                {
                    isrun = true;
                    end += new Vector3(-0.5f, 0, 0.866f);
                }
                else if (Input.GetKey(KeyCode.A))
                {
                    isrun = true;
                    end += new Vector3(-1, 0, 0);
                }
                else if (Input.GetKey(KeyCode.E))
                {
                    isrun = true;
                    end += new Vector3(0.5f, 0, 0.866f);
                }
                else if (Input.GetKey(KeyCode.D))
                {
                    isrun = true;
                    end += new Vector3(1, 0, 0);
                }
                else if (Input.GetKey(KeyCode.X))
                {
                    isrun = true;
                    end += new Vector3(0.5f, 0, -0.866f);
                }
                else if (Input.GetKey(KeyCode.Z))
                {
                    isrun = true;
                    end += new Vector3(-0.5f, 0, -0.866f);
                }
            }
        }
        if (transform.position != moveend)
        {
            // MoveTowards lands exactly on the target once it is within one frame's distance, so
            // this equality check ends the glide and clears selfrun, which reopens movement input.
            transform.position = Vector3.MoveTowards(transform.position, moveend, speed * Time.deltaTime);
        }
        else
        {
            selfrun = false;
        }
        // The cursor glides the same way, and isrun clears when it lands on end.
        if (seepos.transform.position != end)
        {
            seepos.transform.position = Vector3.MoveTowards(seepos.transform.position, end, speed * Time.deltaTime);
        }
        else
        {
            isrun = false;
        }
        if (d)
        {
            // Each marker is pulled toward its full neighbour offset at 5 units/s, undoing the
            // halving done in Next.
            transform.Find("A").transform.position = Vector3.MoveTowards(transform.Find("A").transform.position, transform.position + new Vector3(-1, 0, 0), 5 * Time.deltaTime);
            transform.Find("W").transform.position = Vector3.MoveTowards(transform.Find("W").transform.position, transform.position + new Vector3(-0.5f, 0, 0.866f), 5 * Time.deltaTime);
            transform.Find("E").transform.position = Vector3.MoveTowards(transform.Find("E").transform.position, transform.position + new Vector3(0.5f, 0, 0.866f), 5 * Time.deltaTime); transform.Find("D").transform.position = Vector3.MoveTowards(transform.Find("D").transform.position, transform.position + new Vector3(1, 0, 0), 5 * Time.deltaTime);
            transform.Find("Z").transform.position = Vector3.MoveTowards(transform.Find("Z").transform.position, transform.position + new Vector3(-0.5f, 0, -0.866f), 5 * Time.deltaTime);
            transform.Find("X").transform.position = Vector3.MoveTowards(transform.Find("X").transform.position, transform.position + new Vector3(0.5f, 0, -0.866f), 5 * Time.deltaTime);
            // Only marker A's arrival ends this pull.
            if (transform.Find("A").transform.position == transform.position + new Vector3(-1, 0, 0))
            {
                d = false;
            }
        }
    }
    /// <summary>
    /// Spends one turn. It sets move on every non-null AI piece in the stage's ai array. Then it
    /// counts attacktime and movetime down by Normaltime: a value at or below Normaltime drops to 0
    /// and clears its flag, and a larger value is reduced. For example, with Normaltime 0.2,
    /// attacktime 0.2 drops straight to 0.
    /// </summary>
    void NextTime()
    {
        for (int i = 0; i < 关卡.GetComponent<stage>().ai.Length; i++)
        {
            if (关卡.GetComponent<stage>().ai[i] != null)
            {
                关卡.GetComponent<stage>().ai[i].GetComponent<Ai1>().move = true;
            }
        }
        if (attacktime <= Normaltime)
        {
            attack = false;
            attacktime = 0;
        }
        else
        {
            attacktime -= Normaltime;
        }
        if (movetime <= Normaltime)
        {
            move = false;
            movetime = 0;
            // Ending a jump restores the walking material and collider, except while crouched or
            // sliding, which keep theirs.
            if (!down)
            {
                GetComponent<Renderer>().material = Walk_Run;
                GetComponent<Collider>().enabled = true;
            }
        }
        else
        {
            movetime -= Normaltime;
        }
    }
    /// <summary>
    /// Unity sends the mouse-over events only while the mouse is over this object's collider, so
    /// they stop while a slide or jump has the collider disabled.
    /// </summary>
    void OnMouseEnter()
    {
        ifm = true;
    }

    void OnMouseExit()
    {
        ifm = false;
    }
    private void OnGUI()
    {
        if (ifm)
        {
            fontStyle.normal.background = null;
            fontStyle.normal.textColor = new Color(0, 1, 1);
            fontStyle.fontSize = 24;
            // Input.mousePosition counts y from the bottom of the screen and GUI rects count from
            // the top, so the y value is flipped with Screen.height. The label sits 40 px to the
            // right of the cursor.
            GUI.Label(new Rect(Input.mousePosition.x + 40, Screen.height - Input.mousePosition.y, 100, 100), transform.name + "\n质量" + m.ToString() + "kg\n负重" + mItem.ToString() + "kg", fontStyle);
        }
    }
    /// <summary>
    /// Checks for a cleared level and resets the neighbour markers. It is called through Invoke one
    /// second after the "d" action. When no AI piece is left, it adds NextStage to 关卡 and sets
    /// nextstage, which the next Alt+Space press clears.
    /// </summary>
    public void Next()
    {
        int remaining = 0;
        // The loop stops at the first remaining AI piece, so remaining is only ever 0 or 1.
        // A value of 0 means the level is clear.
        for (int i = 0; i < 关卡.GetComponent<stage>().ai.Length; i++)
        {
            if (关卡.GetComponent<stage>().ai[i] != null)
            {
                remaining++;
                break;
            }
        }
        if (remaining == 0)
        {
            关卡.AddComponent<NextStage>();
            GameObject.Find("关卡").GetComponent<recondStage>().nextstage = true;
        }
        // All six neighbours are marked usable again. The markers are then pulled halfway in
        // toward the piece, and setting d makes Update move them back out.
        transform.Find("A").GetComponent<moveOk>().keyuse = true;
        transform.Find("W").GetComponent<moveOk>().keyuse = true;
        transform.Find("E").GetComponent<moveOk>().keyuse = true;
        transform.Find("D").GetComponent<moveOk>().keyuse = true;
        transform.Find("Z").GetComponent<moveOk>().keyuse = true;
        transform.Find("X").GetComponent<moveOk>().keyuse = true;
        transform.Find("A").transform.localPosition /= 2;
        transform.Find("W").transform.localPosition /= 2;
        transform.Find("E").transform.localPosition /= 2;
        transform.Find("D").transform.localPosition /= 2;
        transform.Find("Z").transform.localPosition /= 2;
        transform.Find("X").transform.localPosition /= 2;
        d = true;
    }
    /// <summary>
    /// Step methods aim the Arrow and arm a slide even when the neighbour is blocked. The move,
    /// turn and arrow animation happen only when keyuse allows it. In stage 3, Energy is added
    /// for each step, and once a press toward a blocked neighbour (they run every frame it is held).
    /// </summary>
    void SA()
    {
        // Aims the Arrow at A (180 degrees) and arms a slide, whether or not the step below
        // happens.
        canSilp = true;
        transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 180, 0);
        if (transform.Find("A").GetComponent<moveOk>().keyuse)
        {
            selfrun = true;
            moveend = transform.position + new Vector3(-1, 0, 0);
            ifapos.x--;

            NextTime();
            // A step sets the arrow's moveb flag, while waiting, sliding and standing set stayb.
            transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().moveb = true;
        }
        // Update calls this only when selfrun is false, so selfrun is true here only if the step
        // above was taken.
        if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3 && (selfrun || Input.GetKeyDown(KeyCode.A)))
        {
            关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
        }
    }
    /// <summary>
    /// Step toward Z (Arrow at 120 degrees): moveend moves by (-0.5, 0, -0.866) and ifapos.z goes
    /// down by 1.
    /// </summary>
    void SZ()
    {
        canSilp = true;
        transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 120, 0);
        if (transform.Find("Z").GetComponent<moveOk>().keyuse)
        {
            selfrun = true;
            moveend = transform.position + new Vector3(-0.5f, 0, -0.866f);
            ifapos.z--;
            NextTime();
            transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().moveb = true;
        }
        if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3 && (selfrun || Input.GetKeyDown(KeyCode.Z)))
        {
            关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
        }
    }
    /// <summary>
    /// Step toward X (Arrow at 60 degrees): moveend moves by (0.5, 0, -0.866); ifapos.x goes up by
    /// 1 and ifapos.z down by 1.
    /// </summary>
    void SX()
    {
        canSilp = true;
        transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 60, 0);
        if (transform.Find("X").GetComponent<moveOk>().keyuse)
        {
            selfrun = true;
            moveend = transform.position + new Vector3(0.5f, 0, -0.866f);
            ifapos.x++;
            ifapos.z--;
            NextTime();
            transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().moveb = true;
        }
        if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3 && (selfrun || Input.GetKeyDown(KeyCode.X)))
        {
            关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
        }
    }
    /// <summary>
    /// Step toward D (Arrow at 0 degrees): moveend moves by (1, 0, 0) and ifapos.x goes up by 1.
    /// </summary>
    void SD()
    {
        canSilp = true;
        transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 0);
        if (transform.Find("D").GetComponent<moveOk>().keyuse)
        {
            selfrun = true;
            moveend = transform.position + new Vector3(1, 0, 0);
            ifapos.x++;
            NextTime();
            transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().moveb = true;
        }
        if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3 && (selfrun || Input.GetKeyDown(KeyCode.D)))
        {
            关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
        }
    }
    /// <summary>
    /// Step toward E: moveend moves by (0.5, 0, 0.866) and ifapos.z goes up by 1.
    /// </summary>
    void SE()
    {
        canSilp = true;
        transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, -60, 0);
        if (transform.Find("E").GetComponent<moveOk>().keyuse)
        {
            selfrun = true;
            moveend = transform.position + new Vector3(0.5f, 0, 0.866f);
            ifapos.z++;
            NextTime();
            transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().moveb = true;
        }
        if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3 && (selfrun || Input.GetKeyDown(KeyCode.E)))
        {
            关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
        }
    }
    /// <summary>
    /// Step toward W (Arrow at 240 degrees): moveend moves by (-0.5, 0, 0.866); ifapos.x goes down
    /// by 1 and ifapos.z up by 1.
    /// </summary>
    void SW()
    {
        canSilp = true;
        transform.Find("Arrow").GetComponent<Transform>().localEulerAngles = new Vector3(0, 240, 0);
        if (transform.Find("W").GetComponent<moveOk>().keyuse)
        {
            selfrun = true;
            moveend = transform.position + new Vector3(-0.5f, 0, 0.866f);
            ifapos.x--;
            ifapos.z++;
            NextTime();
            transform.Find("Arrow/箭头").GetComponent<ArrowInfor>().moveb = true;
        }
        if (关卡.transform.parent.GetComponent<recondStage>().关卡数 == 3 && (selfrun || Input.GetKeyDown(KeyCode.W)))
        {
            关卡.transform.Find("d").GetComponent<KillLight>().Energy += 1;
        }
    }
}
