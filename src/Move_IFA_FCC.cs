/*
 * Moves one unit from keyboard and mouse input each frame: it drives the unit toward a point or
 * along a clicked route, turns it toward an aim point, and fires line prefabs that may cost
 * energy. Input is read only while the Reflect_Camera on IFA reports self. Holding V or B pauses
 * time so aims, attack modes or an ice prefab can be chosen, and holding N steers one of six
 * rigidbodyMirror units by writing their target, path, look and positionAlt fields. Clicks write
 * shared state (setPoint, Emery, target, path and the aim queue in _save and _recordEmery), and
 * the rest of Update, which runs every frame, reads that state to move, draw the route line,
 * rotate and shoot. A shot waits in open until the unit's rotation matches the aim, and a queue
 * built during V is replayed one entry per aligned frame after V is released. Start must run
 * first, because it builds the route line and fills the equation panel from the ten Ice prefabs;
 * Return writes the panel back.
 */
using UnityEngine;

public class Move_IFA_FCC : MonoBehaviour {
    public Space rotateSpace;

    /// <summary>
    /// Point the unit aims at: clicks move it, a locked Emery drags it along each frame, and replay
    /// moves it to stored ground points.
    /// </summary>
    public GameObject setPoint;
    /// <summary>
    /// Helper object that is pointed at setPoint each frame; its pitch and yaw become the unit's
    /// goal rotation.
    /// </summary>
    public GameObject look;
    public bool isRotate;
    /// <summary>
    /// Goal rotation, rebuilt on every Update from look's pitch and yaw plus the unit's own current
    /// roll angle.
    /// </summary>
    public Quaternion SeeSave;

    /// <summary>
    /// False from a V press until a Ctrl-click during that hold; while it is false, the V release
    /// and each replay step request a shot by setting open.
    /// </summary>
    private bool LineControl = true;
    
    /// <summary>
    /// Line prefabs for the four modes; when a shot fires, the one matching the set mode flag is
    /// spawned at the unit's pose and parented to it.
    /// </summary>
    public GameObject DirectiveLine;
    public GameObject IceLine;
    public GameObject HitLine;
    public GameObject InterferenceLine;
    /// <summary>
    /// Live shot line; a new shot spawns only while this is null, which Unity also reports once the
    /// object has been destroyed.
    /// </summary>
    private GameObject _line;

    /// <summary>
    /// Object that supplies the Reflect_Camera gate, the Attributes_IFA_ALL energy pool and the
    /// route line material.
    /// </summary>
    public GameObject IFA;
    /// <summary>
    /// Holds the UiUpdate that is refreshed after each energy spend.
    /// </summary>
    public GameObject 战略信息;

    /// <summary>
    /// Ground points of queued aims; slot i is used when _recordEmery[i] is null.
    /// </summary>
    public Vector3[] _save = new Vector3[30];

    /// <summary>
    /// Write index while V and Shift queue aims, then read index while the queue is replayed.
    /// </summary>
    public int _record;
    /// <summary>
    /// Queue length, copied from _record when V is released; 0 means no replay, since _record &lt;
    /// 0 never holds.
    /// </summary>
    public int _recordPoint;

    /// <summary>
    /// Set by a Shift-click inside V; together with _record &lt; _recordPoint it switches the
    /// aligned-rotation block into replay.
    /// </summary>
    public bool isSeePath;
    public GameObject seeTarget;

    float saveZ;

    float ca;
    float cb;
    float sa;
    float sb;
    float saveA;
    float saveB;
    
    /// <summary>
    /// Pending shot request; it is consumed on the next frame the unit's rotation matches SeeSave,
    /// either by firing or by being dropped.
    /// </summary>
    public bool open;

    /// <summary>
    /// Attack mode flags; V plus 1 to 4 sets exactly one of them and clears the rest.
    /// </summary>
    public bool isDirective;
    public bool isIce;
    public bool isHit;
    public bool isInterference;
    
    /// <summary>
    /// Locked object; while it is not null, setPoint follows its position every frame.
    /// </summary>
    public GameObject Emery;

    /// <summary>
    /// Queued objects, parallel to _save; replaced with a new empty array whenever the queue is
    /// reset.
    /// </summary>
    private GameObject[] _recordEmery = new GameObject[30];

    /// <summary>
    /// Six controllable units, each with a rigidbodyMirror component; the code indexes slots 0 to 5
    /// directly.
    /// </summary>
    public GameObject[] rigidbodyMirror = new GameObject[6];

    /// <summary>
    /// Two-slot pick buffer for N with Ctrl or Alt; slot 0 fills first, and filling slot 1 copies
    /// both into the selected mirror.
    /// </summary>
    public GameObject[] _target = new GameObject[2];

    /// <summary>
    /// Set on each aligned frame so that the next frame skips RotateTowards once.
    /// </summary>
    private bool 跳过一帧旋转;

    /// <summary>
    /// Mirror that N commands act on, chosen with N plus 1 to 6.
    /// </summary>
    private GameObject useRigidbodyMirror;

    /// <summary>
    /// Ten ice prefabs with an IFAIceMark; keys 1 to 9 map to slots 1 to 9 and key 0 to slot 0.
    /// </summary>
    public GameObject[] Ice = new GameObject[10];

    public float dis;

    /// <summary>
    /// Screen position of the last right-button press under N, used to tell a click (under 5 pixels
    /// of travel) from a drag.
    /// </summary>
    private Vector2 rightPress;

    /// <summary>
    /// Cursor marker that a B click moves onto the ground, and that the ice preview is parented to.
    /// </summary>
    public GameObject UnityMouse;
    
    /// <summary>
    /// Ice preview made while B is held; a copy of it is left in the scene when B is released.
    /// </summary>
    private GameObject iceUse;
    
    /// <summary>
    /// Panel whose first ten children each carry an InputField for one ice prefab's text a.
    /// </summary>
    public GameObject IceEquationSet;
    /// <summary>
    /// Objects shown and hidden together with the panel.
    /// </summary>
    public GameObject[] other;
    /// <summary>
    /// Child i of the panel gets the text a of Ice[i + 1] for i from 0 to 8, and child 9 gets
    /// Ice[0], the same order as keys 1 to 9 then 0 under B. useRigidbodyMirror defaults to the
    /// first mirror, so N commands have a unit before any digit is pressed.
    /// </summary>
    public void Start()
    {
        useRigidbodyMirror = rigidbodyMirror[0];
        IceEquationSet.transform.GetChild(0).GetComponent<UnityEngine.UI.InputField>().text = Ice[1].GetComponent<IFAIceMark>().a;
        IceEquationSet.transform.GetChild(1).GetComponent<UnityEngine.UI.InputField>().text = Ice[2].GetComponent<IFAIceMark>().a;
        IceEquationSet.transform.GetChild(2).GetComponent<UnityEngine.UI.InputField>().text = Ice[3].GetComponent<IFAIceMark>().a;
        IceEquationSet.transform.GetChild(3).GetComponent<UnityEngine.UI.InputField>().text = Ice[4].GetComponent<IFAIceMark>().a;
        IceEquationSet.transform.GetChild(4).GetComponent<UnityEngine.UI.InputField>().text = Ice[5].GetComponent<IFAIceMark>().a;
        IceEquationSet.transform.GetChild(5).GetComponent<UnityEngine.UI.InputField>().text = Ice[6].GetComponent<IFAIceMark>().a;
        IceEquationSet.transform.GetChild(6).GetComponent<UnityEngine.UI.InputField>().text = Ice[7].GetComponent<IFAIceMark>().a;
        IceEquationSet.transform.GetChild(7).GetComponent<UnityEngine.UI.InputField>().text = Ice[8].GetComponent<IFAIceMark>().a;
        IceEquationSet.transform.GetChild(8).GetComponent<UnityEngine.UI.InputField>().text = Ice[9].GetComponent<IFAIceMark>().a;
        IceEquationSet.transform.GetChild(9).GetComponent<UnityEngine.UI.InputField>().text = Ice[0].GetComponent<IFAIceMark>().a;
        // The route line is a fresh instance of the line prefab drawn with IFA's material, and
        // target starts at the unit's own position, so the unit stands still until a click changes
        // it.
        routeLine = Instantiate(line);
        target = transform.position;
        routeLine.material = IFA.GetComponent<Renderer>().material;
        // Until Update runs, the line spans two points at the origin.
        save[1]=save[0] = Vector3.zero;
        routeLine.positionCount = 2;
        routeLine.SetPositions(save);
    }
    
    /// <summary>
    /// Input handling comes first, so a click in a frame has already changed target, setPoint or
    /// open before the same frame moves, turns and fires.
    /// </summary>
    private void Update()
    {
        // Tab flips the panel, and every object in other is set to the panel's new state, so they
        // show and hide together.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (IceEquationSet.activeSelf)
            {
                IceEquationSet.SetActive(false);
                foreach (var item in other)
                {
                    item.SetActive(false);
                }
            }
            else
            {
                IceEquationSet.SetActive(true);
                foreach (var item in other)
                {
                    item.SetActive(true);
                }
            }
            
        }
        
        // Return commits all ten fields back to the prefabs, runs IceMark on each, then closes the
        // panel and everything in "other". Closing with Tab instead commits nothing.
        if (Input.GetKeyDown(KeyCode.Return) && IceEquationSet.activeSelf)
        {
            // Child i writes back to Ice[i + 1] and child 9 to Ice[0], the reverse of the mapping
            // in Start.
            Ice[1].GetComponent<IFAIceMark>().a = IceEquationSet.transform.GetChild(0).GetComponent<UnityEngine.UI.InputField>().text;
            Ice[2].GetComponent<IFAIceMark>().a = IceEquationSet.transform.GetChild(1).GetComponent<UnityEngine.UI.InputField>().text;
            Ice[3].GetComponent<IFAIceMark>().a = IceEquationSet.transform.GetChild(2).GetComponent<UnityEngine.UI.InputField>().text;
            Ice[4].GetComponent<IFAIceMark>().a = IceEquationSet.transform.GetChild(3).GetComponent<UnityEngine.UI.InputField>().text;
            Ice[5].GetComponent<IFAIceMark>().a = IceEquationSet.transform.GetChild(4).GetComponent<UnityEngine.UI.InputField>().text;
            Ice[6].GetComponent<IFAIceMark>().a = IceEquationSet.transform.GetChild(5).GetComponent<UnityEngine.UI.InputField>().text;
            Ice[7].GetComponent<IFAIceMark>().a = IceEquationSet.transform.GetChild(6).GetComponent<UnityEngine.UI.InputField>().text;
            Ice[8].GetComponent<IFAIceMark>().a = IceEquationSet.transform.GetChild(7).GetComponent<UnityEngine.UI.InputField>().text;
            Ice[9].GetComponent<IFAIceMark>().a = IceEquationSet.transform.GetChild(8).GetComponent<UnityEngine.UI.InputField>().text;
            Ice[0].GetComponent<IFAIceMark>().a = IceEquationSet.transform.GetChild(9).GetComponent<UnityEngine.UI.InputField>().text;
            // IceMark is called on each prefab only after all ten texts have been stored, in the
            // same order as the write-back.
            Ice[1].GetComponent<IFAIceMark>().IceMark();
            Ice[2].GetComponent<IFAIceMark>().IceMark();
            Ice[3].GetComponent<IFAIceMark>().IceMark();
            Ice[4].GetComponent<IFAIceMark>().IceMark();
            Ice[5].GetComponent<IFAIceMark>().IceMark();
            Ice[6].GetComponent<IFAIceMark>().IceMark();
            Ice[7].GetComponent<IFAIceMark>().IceMark();
            Ice[8].GetComponent<IFAIceMark>().IceMark();
            Ice[9].GetComponent<IFAIceMark>().IceMark();
            Ice[0].GetComponent<IFAIceMark>().IceMark();
            IceEquationSet.SetActive(false);
            foreach (var item in other)
            {
                item.SetActive(false);
            }
        }
        
        // All keyboard and mouse control below runs only while IFA's Reflect_Camera reports self;
        // the movement, rotation and firing after this block run either way.
        if (IFA.GetComponent<Reflect_Camera>().self)
        {
            // Pressing V freezes time and clears LineControl; the V release below reads
            // LineControl to decide whether to request a shot.
            if (Input.GetKeyDown(KeyCode.V))
            {
                Time.timeScale = 0;
                LineControl = false;
            }
            else if (Input.GetKey(KeyCode.V))
            {
                // While V is held, keys 1 to 4 pick the mode (1 hit, 2 ice, 3 directive, 4
                // interference); each sets one flag, clears the other three and drops any pending
                // request in open.
                if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    open = false;
                    isHit = true;
                    isIce = false;
                    isDirective = false;
                    isInterference = false;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha2))
                {
                    open = false;
                    isHit = false;
                    isIce = true;
                    isDirective = false;
                    isInterference = false;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha3))
                {
                    open = false;
                    isHit = false;
                    isIce = false;
                    isDirective = true;
                    isInterference = false;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha4))
                {
                    open = false;
                    isHit = false;
                    isIce = false;
                    isDirective = false;
                    isInterference = true;
                }

                
                
                // A Ctrl-click aims without a shot request and sets LineControl, so neither the V
                // release nor the replay steps will raise open for this hold. A hit on layer 20 or
                // 24 locks Emery; any other hit unlocks it and puts setPoint at the hit point.
                if (Input.GetKey(KeyCode.LeftControl))
                {
                    RaycastHit hit; // 声明一个碰撞检测结果值
                    if (Input.GetMouseButtonDown(0) &&
                        Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit,
                            1000f, Camera.main.cullingMask)
                    )
                    {
                        LineControl = true;
                        
                        if (hit.collider.gameObject.layer == 20 || hit.collider.gameObject.layer == 24)
                        {
                            Emery = hit.collider.gameObject;
                        }
                        else
                        {
                            Emery = null;
                            setPoint.transform.position = hit.point;
                        }
                    }
                }
                else if (Input.GetKeyDown(KeyCode.LeftShift))
                {
                    // Pressing Shift within V starts an empty aim queue and discards the earlier
                    // entries.
                    _record = 0;
                    _recordEmery = new GameObject[30];
                }
                else if (Input.GetKey(KeyCode.LeftShift))
                {
                    // Clicks past the 30 slots of the queue are ignored.
                    if (Input.GetMouseButtonDown(0) && _record < _save.Length)
                    {
                        // isSeePath is set even if the ray then misses, while _record only grows
                        // on a hit.
                        isSeePath = true;
                        RaycastHit hit; // 声明一个碰撞检测结果值

                        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit,
                            1000f,Camera.main.cullingMask))
                        {
                            // An object on layer 20 or 24 is queued by reference, so replay aims
                            // at wherever it is at that time; the first entry of this kind also
                            // locks Emery at once.
                            if (hit.collider.gameObject.layer == 20 || hit.collider.gameObject.layer == 24)
                            {
                                if (_record == 0)
                                {
                                    Emery = hit.collider.gameObject;
                                }
                                _recordEmery[_record] = hit.collider.gameObject;
                                save[_record] = hit.collider.gameObject.transform.position;
                                _record++;
                            }
                            else
                            {
                                // A ground hit stores the point in _save, where the replay below
                                // reads it.
                                _save[_record] = hit.point;
                                _record++;
                            }
                        }
                    }
                    else if (Input.GetMouseButtonDown(1))
                    {
                    }
                }
                else
                {
                    RaycastHit hit; // 声明一个碰撞检测结果值
                    // A plain click inside V requests a shot by setting open; a hit on layer 20 or
                    // 24 locks Emery, and any other hit moves setPoint.
                    if (Input.GetMouseButtonDown(0) &&
                        Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit,
                            1000f, Camera.main.cullingMask)
                    )
                    {
                        open = true;
                        if (hit.collider.gameObject.layer == 20 || hit.collider.gameObject.layer == 24)
                        {
                            Emery = hit.collider.gameObject;
                        }
                        else
                        {
                            setPoint.transform.position = hit.point;
                        }
                    }
                }
            }
            else if (Input.GetKeyUp(KeyCode.V))
            {
                // A shot is requested on release only if no Ctrl-click happened during the hold.
                // The queue length moves into _recordPoint and _record restarts at 0 as the replay
                // index; three Shift-clicks, for example, give _recordPoint 3 and _record 0. Time
                // resumes and each of the six mirrors gets 瞬间更新.
                if (!LineControl)
                {
                    open = true;
                }
                Time.timeScale = 1;
                _recordPoint = _record;
                _record = 0;
                rigidbodyMirror[0].GetComponent<rigidbodyMirror>().瞬间更新();
                rigidbodyMirror[1].GetComponent<rigidbodyMirror>().瞬间更新();
                rigidbodyMirror[2].GetComponent<rigidbodyMirror>().瞬间更新();
                rigidbodyMirror[3].GetComponent<rigidbodyMirror>().瞬间更新();
                rigidbodyMirror[4].GetComponent<rigidbodyMirror>().瞬间更新();
                rigidbodyMirror[5].GetComponent<rigidbodyMirror>().瞬间更新();
            }

            // Pressing B freezes time while an ice prefab is placed.
            if (Input.GetKeyDown(KeyCode.B))
            {
                Time.timeScale = 0;
            }

            else if (Input.GetKey(KeyCode.B))
            {
                // Keys 1 to 9 and 0 swap the preview for a new instance of Ice[1] to Ice[9] or
                // Ice[0], placed at UnityMouse and parented to it so it moves with the marker.
                if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    Destroy(iceUse);
                    iceUse = Instantiate(Ice[1]);
                    iceUse.transform.position = UnityMouse.transform.position;
                    iceUse.transform.parent = UnityMouse.transform;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha2))
                {
                    Destroy(iceUse);
                    iceUse = Instantiate(Ice[2]);
                    iceUse.transform.position = UnityMouse.transform.position;
                    iceUse.transform.parent = UnityMouse.transform;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha3))
                {
                    Destroy(iceUse);
                    iceUse = Instantiate(Ice[3]);
                    iceUse.transform.position = UnityMouse.transform.position;
                    iceUse.transform.parent = UnityMouse.transform;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha4))
                {
                    Destroy(iceUse);
                    iceUse = Instantiate(Ice[4]);
                    iceUse.transform.position = UnityMouse.transform.position;
                    iceUse.transform.parent = UnityMouse.transform;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha5))
                {
                    Destroy(iceUse);
                    iceUse = Instantiate(Ice[5]);
                    iceUse.transform.position = UnityMouse.transform.position;
                    iceUse.transform.parent = UnityMouse.transform;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha6))
                {
                    Destroy(iceUse);
                    iceUse = Instantiate(Ice[6]);
                    iceUse.transform.position = UnityMouse.transform.position;
                    iceUse.transform.parent = UnityMouse.transform;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha7))
                {
                    Destroy(iceUse);
                    iceUse = Instantiate(Ice[7]);
                    iceUse.transform.position = UnityMouse.transform.position;
                    iceUse.transform.parent = UnityMouse.transform;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha8))
                {
                    Destroy(iceUse);
                    iceUse = Instantiate(Ice[8]);
                    iceUse.transform.position = UnityMouse.transform.position;
                    iceUse.transform.parent = UnityMouse.transform;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha9))
                {
                    Destroy(iceUse);
                    iceUse = Instantiate(Ice[9]);
                    iceUse.transform.position = UnityMouse.transform.position;
                    iceUse.transform.parent = UnityMouse.transform;
                }
                else if (Input.GetKeyDown(KeyCode.Alpha0))
                {
                    Destroy(iceUse);
                    iceUse = Instantiate(Ice[0]);
                    iceUse.transform.position = UnityMouse.transform.position;
                    iceUse.transform.parent = UnityMouse.transform;
                }

                // A left click counts only on a collider named Plane or Terrain; the name test is
                // read only after Raycast succeeds, because && stops at the first false term. The
                // marker jumps to the hit point and carries the preview along.
                RaycastHit hit; // 声明一个碰撞检测结果值
                if (Input.GetMouseButtonDown(0) &&
                    Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit,
                        1000f, Camera.main.cullingMask)
                    && (hit.collider.name == "Plane" || hit.collider.name == "Terrain")
                )
                {
                    UnityMouse.transform.position = hit.point;
                    if (iceUse != null)
                    {
                        iceUse.transform.position = hit.point;
                        iceUse.transform.parent = UnityMouse.transform;
                    }
                }
            }
            else if (Input.GetKeyUp(KeyCode.B))
            {
                // Releasing B resumes time, leaves a copy of the preview at the preview's position
                // and destroys the parented preview; if no digit was pressed during the hold,
                // nothing is placed.
                Time.timeScale = 1;
                if (iceUse != null)
                {
                    Instantiate(iceUse).transform.position = iceUse.transform.position;
                    Destroy(iceUse);
                }
            }
            
            // N steers the selected mirror. On the frame Ctrl or Alt goes down, only the pick
            // buffer and the matching pair on the mirror are cleared, so picks start on the next
            // frame.
            if (Input.GetKey(KeyCode.N))
            {
                if (Input.GetKeyDown(KeyCode.LeftControl))
                {
                    // One chained assignment sets both _target slots and both look entries to
                    // null.
                    _target[0] = _target[1] = useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[0]
                        = useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[1] = null;
                }
                else if (Input.GetKeyDown(KeyCode.LeftAlt))
                {
                    _target[0] = _target[1] = useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0]
                        = useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = null;
                }
                else if (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.LeftControl))
                {
                    // With Ctrl held, each pick fills _target[0] and then _target[1]: Q picks this
                    // unit, keys 1 to 6 pick a mirror, and a left click picks the object hit. Both
                    // slots are copied into the mirror's look only when the second one fills, and
                    // later picks are ignored until Ctrl or Alt goes down again. The checks are
                    // separate ifs, so two picks in one frame fill both slots; pressing 2 and then
                    // clicking X gives look {rigidbodyMirror[1], X}.
                    if (Input.GetKey(KeyCode.LeftControl))
                    {
                        // The mirror is detached so that it stops moving with any parent.
                        useRigidbodyMirror.transform.parent = null;
                        if (Input.GetKeyDown(KeyCode.Q))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = gameObject;
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = gameObject;
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha1))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[0];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha2))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[1];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[1];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha3))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[2];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[2];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha4))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[3];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[3];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha5))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[4];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[4];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha6))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[5];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[5];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[1] = _target[1];
                            }
                        }

                        RaycastHit hit;
                        if (Input.GetMouseButtonDown(0) &&
                            Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit,
                                1000f, Camera.main.cullingMask))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = hit.collider.gameObject;
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = hit.collider.gameObject;
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().look[1] = _target[1];
                            }
                        }
                    }
                    else if (Input.GetKey(KeyCode.LeftAlt))
                    {
                        // Alt works the same way as Ctrl but fills the mirror's positionAlt pair
                        // instead of look.
                        useRigidbodyMirror.transform.parent = null;
                        if (Input.GetKeyDown(KeyCode.Q))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = gameObject;
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = gameObject;
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha1))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[0];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha2))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[1];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[1];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha3))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[2];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[2];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha4))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[3];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[3];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha5))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[4];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[4];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = _target[1];
                            }
                        }

                        if (Input.GetKeyDown(KeyCode.Alpha6))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = rigidbodyMirror[5];
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = rigidbodyMirror[5];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = _target[1];
                            }
                        }

                        RaycastHit hit;
                        if (Input.GetMouseButtonDown(0) &&
                            Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit,
                                1000f, Camera.main.cullingMask))
                        {
                            if (_target[0] == null)
                            {
                                _target[0] = hit.collider.gameObject;
                            }
                            else if (_target[1] == null)
                            {
                                _target[1] = hit.collider.gameObject;
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0] = _target[0];
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = _target[1];
                            }
                        }
                    }
                    else if (Input.GetKey(KeyCode.LeftShift))
                    {
                        // Shift plus right click appends a waypoint to the mirror's path; a press
                        // and release more than 5 pixels apart counts as a drag and is ignored.
                        if (Input.GetMouseButtonDown(1))
                        {
                            rightPress = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                        }
                        else if (Input.GetMouseButtonUp(1) &&
                                 Vector2.Distance(rightPress, new Vector2(Input.mousePosition.x, Input.mousePosition.y)) <
                                 5f)
                        {
                            useRigidbodyMirror.transform.parent = null;

                            RaycastHit hit; // 声明一个碰撞检测结果值
                            // A route holds at most 29 waypoints, as the line needs one more slot
                            // for the mirror.
                            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit,
                                1000f, Camera.main.cullingMask) && useRigidbodyMirror.GetComponent<rigidbodyMirror>().record <
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().path.Length - 1)
                            {
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().isPath = true;
                                // The first waypoint after Shift was released starts a new route,
                                // which replaces the one being run.
                                if (useRigidbodyMirror.GetComponent<rigidbodyMirror>().record == 0)
                                {
                                    useRigidbodyMirror.GetComponent<rigidbodyMirror>().recordRunPoint = 0;
                                }
                                // Ground hits are stored at height 0.5, and other hits at the hit
                                // collider's transform position. target is reset to
                                // path[recordRunPoint], so the mirror keeps heading for its
                                // current waypoint; after three clicks on a new route, record and
                                // recordPoint are 3 and target is path[0].
                                if (hit.collider.name == "Plane" || hit.collider.name == "Terrain")
                                {
                                    useRigidbodyMirror.GetComponent<rigidbodyMirror>().path[
                                            useRigidbodyMirror.GetComponent<rigidbodyMirror>().record]
                                        = new Vector3(hit.point.x, 0.5f, hit.point.z);
                                    useRigidbodyMirror.GetComponent<rigidbodyMirror>().record += 1;
                                    useRigidbodyMirror.GetComponent<rigidbodyMirror>().recordPoint =
                                        useRigidbodyMirror.GetComponent<rigidbodyMirror>().record;
                                    useRigidbodyMirror.GetComponent<rigidbodyMirror>().target = useRigidbodyMirror
                                        .GetComponent<rigidbodyMirror>()
                                        .path[useRigidbodyMirror.GetComponent<rigidbodyMirror>().recordRunPoint];
                                }
                                else
                                {
                                    useRigidbodyMirror.GetComponent<rigidbodyMirror>().path[
                                            useRigidbodyMirror.GetComponent<rigidbodyMirror>().record]
                                        = new Vector3(hit.collider.transform.position.x, hit.collider.transform.position.y,
                                            hit.collider.transform.position.z);
                                    useRigidbodyMirror.GetComponent<rigidbodyMirror>().record += 1;
                                    useRigidbodyMirror.GetComponent<rigidbodyMirror>().recordPoint =
                                        useRigidbodyMirror.GetComponent<rigidbodyMirror>().record;
                                    useRigidbodyMirror.GetComponent<rigidbodyMirror>().target = useRigidbodyMirror
                                        .GetComponent<rigidbodyMirror>()
                                        .path[useRigidbodyMirror.GetComponent<rigidbodyMirror>().recordRunPoint];
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With N alone, keys 1 to 6 choose which mirror later N commands affect.
                    if (Input.GetKeyDown(KeyCode.Alpha1))
                    {
                        useRigidbodyMirror = rigidbodyMirror[0];
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha2))
                    {
                        useRigidbodyMirror = rigidbodyMirror[1];
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha3))
                    {
                        useRigidbodyMirror = rigidbodyMirror[2];
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha4))
                    {
                        useRigidbodyMirror = rigidbodyMirror[3];
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha5))
                    {
                        useRigidbodyMirror = rigidbodyMirror[4];
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha6))
                    {
                        useRigidbodyMirror = rigidbodyMirror[5];
                    }

                    RaycastHit hit;
                    if (Input.GetMouseButtonDown(1))
                    {
                        rightPress = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                    }
                    else if (Input.GetMouseButtonUp(1) &&
                             Vector2.Distance(rightPress, new Vector2(Input.mousePosition.x, Input.mousePosition.y)) < 5f &&
                             Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit,
                                 1000f, Camera.main.cullingMask))
                    {
                        // A plain right click sends the mirror straight to one point: its
                        // positionAlt pair is cleared, isPath is cleared, and target is the ground
                        // point at height 0.5 or the clicked collider's position.
                        useRigidbodyMirror.transform.parent = null;
                        if (hit.collider.name == "Plane" || hit.collider.name == "Terrain")
                        {
                            useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0] =
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = null;
                            useRigidbodyMirror.GetComponent<rigidbodyMirror>().isPath = false;
                            useRigidbodyMirror.GetComponent<rigidbodyMirror>().target =
                                new Vector3(hit.point.x, 0.5f, hit.point.z);
                        }
                        else
                        {
                            useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[0] =
                                useRigidbodyMirror.GetComponent<rigidbodyMirror>().positionAlt[1] = null;
                            useRigidbodyMirror.GetComponent<rigidbodyMirror>().isPath = false;
                            useRigidbodyMirror.GetComponent<rigidbodyMirror>().target =
                                new Vector3(hit.collider.transform.position.x, hit.collider.transform.position.y,
                                    hit.collider.transform.position.z);
                        }
                    }
                }

                // Releasing Shift while N is held makes the next Shift-click start a fresh route
                // for the mirror.
                if (Input.GetKeyUp(KeyCode.LeftShift))
                {
                    useRigidbodyMirror.GetComponent<rigidbodyMirror>().record = 0;
                }
            }

            // Q plus right click moves this unit. A click counts only if the release is within 10
            // pixels of the press on each axis, and this ray has no distance or layer limit,
            // unlike the other rays here, which stop at 1000 and use the camera's culling mask.
            if (Input.GetKey(KeyCode.Q))
            {
                if (Input.GetMouseButtonDown(1))
                {
                    x = Input.mousePosition.x;
                    y = Input.mousePosition.y;
                }

                if (Input.GetMouseButtonUp(1))
                {
                    if (Input.GetMouseButtonDown(1))
                    {
                        x = Input.mousePosition.x;
                        y = Input.mousePosition.y;
                    }

                    RaycastHit hit; // 声明一个碰撞检测结果值
                    if (Input.GetMouseButtonUp(1) && Mathf.Abs(Input.mousePosition.x - x) < 10f &&
                        Mathf.Abs(Input.mousePosition.y - y) < 10f &&
                        Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                    {
                        if (Input.GetKey(KeyCode.LeftShift))
                        {
                            // Waypoints keep the unit's current height, so travel stays level.
                            // A route holds at most 29 waypoints, as the line needs one more slot
                            // for the unit.
                            if ((hit.collider.name == "Plane" || hit.collider.name == "Terrain") && record < path.Length - 1)
                            {
                                isPath = true;
                                // The first waypoint after Shift was released starts a new route,
                                // which replaces the one being run.
                                if (record == 0)
                                {
                                    recordRunPoint = 0;
                                }
                                path[record] = new Vector3(hit.point.x, transform.position.y, hit.point.z);
                                record++;
                                recordPoint = record;
                                // target is reset to the waypoint being run, so appending never
                                // changes the current leg. Clicks at A, B and C on a new route
                                // give path {A, B, C}, record and recordPoint 3, and target A.
                                target = path[recordRunPoint];
                            }
                        }
                        else
                        {
                            // Without Shift the route is dropped; a ground hit gives a new target
                            // at the unit's height, while any other hit leaves target as it was.
                            isPath = false;
                            recordPoint = 0;
                            recordRunPoint = 0;
                            if (hit.collider.name == "Plane" || hit.collider.name == "Terrain")
                            {
                                target = new Vector3(hit.point.x, transform.position.y, hit.point.z);
                            }
                        }
                    }
                }

                // Releasing Shift while Q is held makes the next Shift-click start a new route.
                if (Input.GetKeyUp(KeyCode.LeftShift))
                {
                    record = 0;
                }
            }
        }

        // Each frame, a locked Emery pulls setPoint to its current position, so the aim tracks a
        // moving object.
        if (Emery != null)
        {
            setPoint.transform.position = Emery.transform.position;
            look.transform.LookAt(Emery.transform.position);
            look.transform.rotation =
                Quaternion.Euler(new Vector3(look.transform.rotation.eulerAngles.x,
                    look.transform.rotation.eulerAngles.y,
                    transform.rotation.eulerAngles.z));
        }

        // Vector3 == allows a tiny tolerance, so arrival is detected once MoveTowards lands on
        // target.
        if (target != transform.position)
        {
            // Without a route, the line has two points: the unit and target.
            if (!isPath)
            {
                save[0] = transform.position;
                save[1] = target;
                routeLine.positionCount = 2;
                routeLine.SetPositions(save);
            }
            else
            {
                // With a route, save[0] is the unit and save[1] onward are the remaining waypoints
                // path[recordRunPoint] to path[recordPoint - 1], so the line has recordPoint -
                // recordRunPoint + 1 points. For recordPoint 3 and recordRunPoint 1, save holds
                // {unit, path[1], path[2]} and the count is 3.
                save[0] = transform.position;
                for (int i = 1; i < recordPoint - recordRunPoint + 1; i++)
                {
                    save[i] = path[i - 1 + recordRunPoint];
                }

                routeLine.positionCount = recordPoint - recordRunPoint + 1;

                routeLine.SetPositions(save);
            }
            
            // The unit advances 6 units per second of scaled time, so it halts while V or B holds
            // timeScale at 0.
            transform.position = Vector3.MoveTowards(transform.position, target, 6 * Time.deltaTime);
        }
        else
        {
            // On arrival the line is still redrawn, with a non-route target shown at the unit's
            // own height.
            if (!isPath)
            {
                save[0] = transform.position;
                save[1] = new Vector3(target.x, transform.position.y, target.z);
                routeLine.positionCount = 2;
                routeLine.SetPositions(save);
            }
            else
            {
                save[0] = transform.position;
                for (int i = 1; i < recordPoint - recordRunPoint + 1; i++)
                {
                    save[i] = path[i - 1 + recordRunPoint];
                }

                try
                {
                    routeLine.positionCount = recordPoint - recordRunPoint + 1;
                }
                catch
                {
                    
                }
                routeLine.SetPositions(save);
            }

            // Reaching a waypoint makes the next one the target. When a route of 3 reaches
            // path[2], recordRunPoint becomes 3 and target becomes path[3], a slot past the route;
            // the check below ends the route in the same frame, so that slot is never travelled.
            // The 29-waypoint cap keeps path[recordRunPoint] inside the 30-slot array.
            if (isPath)
            {
                recordRunPoint++;
                target = path[recordRunPoint];
            }
        }

        // Once the run index catches up with the count, the route state is reset and target is
        // parked on the unit; recordPoint != 0 keeps this from firing when no route exists.
        if (recordPoint == recordRunPoint && recordPoint != 0)
        {
            isPath = false;
            recordPoint = 0;
            recordRunPoint = 0;
            target = transform.position;
        }


        // look is pointed at setPoint, and SeeSave takes its pitch and yaw but keeps this unit's
        // own roll, so turning toward the aim never changes the roll.
        look.transform.LookAt(setPoint.transform);
        SeeSave = Quaternion.Euler(new Vector3(look.transform.rotation.eulerAngles.x,
            look.transform.rotation.eulerAngles.y,
            transform.rotation.eulerAngles.z));

        // If the previous frame ended aligned, this frame skips RotateTowards once, so turning
        // toward a new aim begins one frame after alignment is lost.
        if (跳过一帧旋转)
        {
            跳过一帧旋转 = false;
        }
        else
        {
            // Turning is capped at 120 degrees per second of scaled time.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, SeeSave,
                120 * Time.deltaTime);
        }

        // Quaternion == tolerates tiny differences, so the exact SeeSave is assigned before
        // rolling. The roll of 60 degrees per second about the unit's own z axis keeps pitch and
        // yaw, and SeeSave copies the new roll on the next frame, so this block keeps running each
        // frame while the aim holds. All firing and all queue replay happen only in this aligned
        // state.
        if (transform.rotation == SeeSave)
        {
            transform.rotation = SeeSave;
            跳过一帧旋转 = true;
            transform.Rotate(0,0,60 * Time.deltaTime,Space.Self);
            // Each replay step tries a shot at the current aim and then moves the aim to queue
            // entry _record, so an entry's shot fires on the next aligned frame. The last entry is
            // shot by the non-replay branch after _record reaches _recordPoint and open is set.
            // With entries A and B: a shot at the old aim and a turn to A, then a shot at A and a
            // turn to B with open set, then a shot at B.
            if (isSeePath && _record < _recordPoint)
            {
                // open is raised on every step, but only when no Ctrl-click happened during the V
                // hold.
                if (!LineControl)
                {
                    open = true;
                }

                if (_line == null && open)
                {
                    if (isHit)
                    {
                        if (IFA.GetComponent<Attributes_IFA_ALL>().能量 >= 10000f)
                        {
                            _line = Instantiate(HitLine, transform.position, transform.rotation);
                            _line.transform.parent = transform;
                            IFA.GetComponent<Attributes_IFA_ALL>().能量 -= 10000f;
                            战略信息.GetComponent<UiUpdate>().update();
                            Destroy(_line, 1f);
                            open = false;
                        }
                    }
                    else if (isInterference)
                    {
                        if (IFA.GetComponent<Attributes_IFA_ALL>().能量 >= 50f)
                        {
                            _line = Instantiate(InterferenceLine, transform.position, transform.rotation);
                            _line.transform.parent = transform;
                            IFA.GetComponent<Attributes_IFA_ALL>().能量 -= 50f;
                            战略信息.GetComponent<UiUpdate>().update();
                            Destroy(_line, 1f);
                            open = false;
                        }
                    }
                    else if (isDirective)
                    {
                        _line = Instantiate(DirectiveLine, transform.position, transform.rotation);
                        _line.transform.parent = transform;
                        open = false;
                    }
                    else if (isIce)
                    {
                        _line = Instantiate(IceLine, transform.position, transform.rotation);
                        _line.transform.parent = transform;
                        open = false;
                    }
                }
                else
                {
                    // While a line is still alive the request is dropped, yet the step below still
                    // advances, so that entry gets no shot of its own.
                    open = false;
                }

                // An object entry relocks Emery; a ground entry moves setPoint to the stored point
                // and turns look toward it.
                if (_recordEmery[_record] != null)
                {
                    Emery = _recordEmery[_record];
                }
                else
                {
                    setPoint.transform.position = _save[_record];
                    look.transform.LookAt(_save[_record]);
                }

                // When the index reaches the queue length, open is set so that the last aim gets
                // its shot.
                _record++;
                if (_record == _recordPoint)
                {
                    open = true;
                }
            }
            else
            {
                // With no replay running, the queue state is cleared on every aligned frame,
                // except while V is held and aims are being queued.
                if (!Input.GetKey(KeyCode.V))
                {
                    isSeePath = false;
                    _recordPoint = 0;
                    _record = 0;
                    _recordEmery = new GameObject[30];
                }
                // Outside replay, a pending request fires once, with the same costs and lifetimes
                // as above.
                if (_line == null && open)
                {
                    if (isHit)
                    {
                        if (IFA.GetComponent<Attributes_IFA_ALL>().能量 >= 10000f)
                        {
                            _line = Instantiate(HitLine, transform.position, transform.rotation);
                            _line.transform.parent = transform;
                            IFA.GetComponent<Attributes_IFA_ALL>().能量 -= 10000f;
                            战略信息.GetComponent<UiUpdate>().update();
                            Destroy(_line, 1f);
                            open = false;
                        }
                    }
                    else if (isIce)
                    {
                        _line = Instantiate(IceLine, transform.position, transform.rotation);
                        _line.transform.parent = transform;
                        open = false;
                    }
                    else if (isInterference)
                    {
                        if (IFA.GetComponent<Attributes_IFA_ALL>().能量 >= 50f)
                        {
                            _line = Instantiate(InterferenceLine, transform.position, transform.rotation);
                            _line.transform.parent = transform;
                            IFA.GetComponent<Attributes_IFA_ALL>().能量 -= 50f;
                            战略信息.GetComponent<UiUpdate>().update();
                            Destroy(_line, 1f);
                            open = false;
                        }
                    }
                    else if (isDirective)
                    {
                        _line = Instantiate(DirectiveLine, transform.position, transform.rotation);
                        _line.transform.parent = transform;
                        open = false;
                    }
                }
                else
                {
                    // With a line still alive, or with no request, open is cleared, so a request
                    // made during a live shot is lost.
                    open = false;
                }
            }
        }
    }


    /// <summary>
    /// Holds the route line's points. Capacity is 30.
    /// </summary>
    public Vector3[] save = new Vector3[30];
    /// <summary>
    /// Waypoints of this unit's route in click order; slots at recordPoint and beyond keep old
    /// values and are not drawn.
    /// </summary>
    public Vector3[] path = new Vector3[30];
    /// <summary>
    /// Point the unit moves toward; it equals the unit's position when idle and is
    /// path[recordRunPoint] while a route runs.
    /// </summary>
    public Vector3 target;

    /// <summary>
    /// Screen x and y of the last right-button press while Q is held, compared with the release
    /// position.
    /// </summary>
    float x;

    float y;

    /// <summary>
    /// Index where the next Q plus Shift waypoint is written; 0 means the next one starts a new
    /// route.
    /// </summary>
    public int record;
    /// <summary>
    /// Number of waypoints in the current route, or 0 when there is none.
    /// </summary>
    public int recordPoint;
    /// <summary>
    /// Index of the waypoint being travelled to; the route ends when it reaches recordPoint.
    /// </summary>
    public int recordRunPoint;

    /// <summary>
    /// True while the unit follows path rather than a single target; it also selects how the route
    /// line is built.
    /// </summary>
    public bool isPath;

    /// <summary>
    /// Route line instance made in Start from the line prefab.
    /// </summary>
    LineRenderer routeLine;

    public LineRenderer line;
}
