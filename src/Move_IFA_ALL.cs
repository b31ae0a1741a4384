/*
 * Moves a Rigidbody character toward a target point each frame and draws the remaining route with
 * a LineRenderer. Update reads input only while the Reflect_Camera component's self flag is set.
 * The static mode flags on Cimera_IFA_ALL, which Change sets from a dropdown caption, decide
 * whether keys or mouse clicks move target, and the strategic mode can also queue waypoints in
 * path. The movement block then runs every frame whatever self is: it steers velocity toward
 * target, steps along path on arrival and clears the route after its last waypoint. Jumping is
 * re-armed by OnCollisionEnter on touching Plane or Terrain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Both required components are fetched with GetComponent every frame, and Attributes_IFA_ALL
/// supplies the speed S and the turn rate AngleSpeed.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Attributes_IFA_ALL))]
public class Move_IFA_ALL : MonoBehaviour
{
    #region Control
    public GameObject Dropdown;
    public bool 用电击枪;
    public bool 用水炮枪;
    public bool 用热烟雾弹;
    public bool 用手刃箭;
    public bool 用冰法杖;
    public bool 用扩音器;
    public bool 踢;
    public bool 拳击;
    public bool 抱;
    public GameObject Emery;
    /// <summary>
    /// True while jumping is allowed; a jump clears it and touching Plane or Terrain sets it again.
    /// </summary>
    bool jump = true;
    public float up = 5;
    bool isContinue;
    public float time;
    [Space]
    public float perTime = 0.2f;
    /// <summary>
    /// Number of waypoints added since LeftShift was last released; it is the write index into path
    /// and drops to 0 when LeftShift goes up.
    /// </summary>
    public int record;
    /// <summary>
    /// Length of the active route in path; 0 means there is no route.
    /// </summary>
    public int recordPoint;
    /// <summary>
    /// Index in path of the waypoint being walked to; the route ends when it equals recordPoint.
    /// </summary>
    public int recordRunPoint;
    /// <summary>
    /// Scratch buffer for the route line: slot 0 holds the current position, the next slots hold
    /// target or the remaining waypoints.
    /// </summary>
    public Vector3[] save = new Vector3[30];
    public Vector3[] path = new Vector3[30];
    /// <summary>
    /// True while following the waypoints in path rather than a single target.
    /// </summary>
    public bool isPath;
    LineRenderer routeLine;
    /// <summary>
    /// seeTarget is turned at once to face the heading, and look then rotates toward it at a
    /// limited rate.
    /// </summary>
    public GameObject seeTarget;
    public GameObject look;

    #endregion
    public LineRenderer line;

    #region Move_Camera

    /// <summary>
    /// Screen position where the right mouse button went down, used to tell a click from a drag.
    /// </summary>
    float x;
    float y;
    #endregion
    [Space]
    public Vector3 target;
    [Space]
    Vector3 targetSave;
    /// <summary>
    /// Frozen copy of targetSave used as the left and right axis in 切面 mode.
    /// </summary>
    Vector3 targetSaveFinal;
    /// <summary>
    /// Set by Change when 切面 is chosen, so the next frame captures the axis once.
    /// </summary>
    bool isStart;
    Vector3 start;
    #region Buttons

    [Space]
    public Vector3 TargetSpeed;


    #endregion
    #region Controller 设置
    public Vector3 Speed;
    public Vector3 Record;
    /// <summary>
    /// True when keys moved target last frame; the next frame first resets target to the body's
    /// position, so target does not drift and the body stops when keys are released.
    /// </summary>
    private bool Control;
    float pi = 3.1415926f;
    /// <summary>
    /// Sine and cosine of GO's yaw (v, vs) and of yaw plus 180 degrees (vx, vsx), used to turn key
    /// directions to the view.
    /// </summary>
    public float v;
    public float vs;
    public float vx;
    public float vsx;
    public float angley;
    /// <summary>
    /// The heights of GO and MC pick which rotation formula is used.
    /// </summary>
    public GameObject GO;
    public GameObject MC;

    #endregion
    private void Awake()
    {
        // A time scale of 0 freezes physics and makes Time.deltaTime zero, so nothing moves or
        // turns until the time scale is raised.
        Time.timeScale = 0;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The route line is a clone of the line prefab and shares this object's material.
        routeLine = Instantiate(line);
        target = transform.position;
        routeLine.material = GetComponent<Renderer>().material;
        save[1] = save[0] = Vector3.zero;
        routeLine.positionCount = 2;
        // Both points start at zero, so the line shows nothing until Update fills it.
        routeLine.SetPositions(save);
        time = perTime;




    }
    private void Update()
    {


        #region Update


        // Only input depends on self; the movement block below runs regardless, so a route already
        // set keeps being followed.
        if (GetComponent<Reflect_Camera>().self)
        {
            // The guard avoids normalizing a zero vector and keeps the last direction while
            // standing on target.
            if (target != transform.position)
            {
                targetSave = (target - transform.position).normalized;
            }






            #region Buttons


            // Holding V, B or N suspends mode input, but jumping below is still read.
            if (Input.GetKey(KeyCode.V) == false && Input.GetKey(KeyCode.B) == false && Input.GetKey(KeyCode.N) == false)
            {
                #region 第一人称
                if (Cimera_IFA_ALL.切面)
                {

                    if (isStart)
                    {
                        targetSaveFinal = targetSave;
                        isStart = false;
                    }
                    if (Control)
                    {
                        target = transform.position;
                    }
                    Control = false;


                    // Holding both arrows sets target to the body's position, so the body stands
                    // still.
                    if (Input.GetKey(KeyCode.RightArrow) && Input.GetKey(KeyCode.LeftArrow))
                    {
                        Control = true;
                        target = transform.position;
                    }
                    else if (Input.GetKey(KeyCode.RightArrow))
                    {
                        Control = true;
                        // Because Control resets target each frame, target stays one unit ahead
                        // along the frozen axis while the key is held.
                        target = transform.position + targetSaveFinal;
                        seeTarget.transform.LookAt(transform.position + targetSaveFinal);
                    }
                    else if (Input.GetKey(KeyCode.LeftArrow))
                    {
                        Control = true;
                        target = transform.position - targetSaveFinal;
                        seeTarget.transform.LookAt(transform.position - targetSaveFinal);
                    }
                }
                #endregion
                #region GTA
                if (Cimera_IFA_ALL.三维)
                {
                    #region 切面

                    if (Control)
                    {
                        target = transform.position;
                    }
                    Control = false;


                    // The six keys add unit vectors 60 degrees apart, and held keys add up: A and
                    // D together cancel to zero. Any of these keys also drops a route.
                    if (Input.GetKey(KeyCode.A))
                    {
                        recordRunPoint = 0;
                        isPath = false;
                        Control = true;
                        target += new Vector3(-1, 0, 0);
                    }
                    if (Input.GetKey(KeyCode.W))
                    {
                        recordRunPoint = 0;
                        isPath = false;
                        Control = true;
                        target += new Vector3(-0.5f, 0, 0.866f);
                    }
                    if (Input.GetKey(KeyCode.E))
                    {
                        recordRunPoint = 0;
                        isPath = false;
                        Control = true;
                        target += new Vector3(0.5f, 0, 0.866f);
                    }
                    if (Input.GetKey(KeyCode.D))
                    {
                        recordRunPoint = 0;
                        isPath = false;
                        Control = true;
                        target += new Vector3(1, 0, 0);
                    }
                    if (Input.GetKey(KeyCode.X))
                    {
                        recordRunPoint = 0;
                        isPath = false;
                        Control = true;
                        target += new Vector3(0.5f, 0, -0.866f);
                    }
                    if (Input.GetKey(KeyCode.Z))
                    {
                        recordRunPoint = 0;
                        isPath = false;
                        Control = true;
                        target += new Vector3(-0.5f, 0, -0.866f);
                    }
                    // The summed key direction is turned by GO's yaw and rescaled to length S/50
                    // from the current position.
                    if (Control)
                    {
                        Vector3 dir = (target - transform.position).normalized;
                        angley = GO.GetComponent<Transform>().eulerAngles.y;
                        v = Mathf.Sin(angley / 180 * pi);
                        vs = Mathf.Cos(angley / 180 * pi);
                        vsx = Mathf.Cos((angley + 180) / 180 * pi);
                        vx = Mathf.Sin((angley + 180) / 180 * pi);
                        // When GO is above MC, the x part is mirrored: angley = 0 gives vsx = -1
                        // and vx near 0, so dir (1, 0, 0) becomes (-1, 0, 0), while the other
                        // branch keeps (1, 0, 0).
                        if (GO.transform.position.y > MC.transform.position.y)
                        {
                            target = new Vector3(vsx * dir.x + vx * dir.z, dir.y, vx * dir.x - vsx * dir.z) * GetComponent<Attributes_IFA_ALL>().S / 50 + transform.position;
                        }
                        else
                        {
                            // Example: angley = 90 gives v = 1 and vs = 0, so dir = (1, 0, 0)
                            // becomes (0, 0, -1).
                            target = new Vector3(vs * dir.x + v * dir.z, dir.y, -v * dir.x + vs * dir.z) * GetComponent<Attributes_IFA_ALL>().S / 50 + transform.position;
                        }

                    }
                    #endregion

                }
                #endregion
                #region 主视角

                if (Cimera_IFA_ALL.主视角)
                {


                }
                #endregion
                #region 战略视角
                if (Cimera_IFA_ALL.战略视角 && Input.GetKey(KeyCode.Q) == false)
                {
                    if (Input.GetMouseButtonDown(1))
                    {

                        x = Input.mousePosition.x;
                        y = Input.mousePosition.y;
                    }
                    RaycastHit raycastHit;
                    // A release counts as a click only within 10 pixels of the press on both axes,
                    // so drags are ignored.
                    if (Input.GetMouseButtonUp(1) && Mathf.Abs(Input.mousePosition.x - x) < 10 &&
                        Mathf.Abs(Input.mousePosition.y - y) < 10 &&
                        Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit))
                    {
                        if (Input.GetKey(KeyCode.LeftShift))
                        {
                            // Only colliders named Plane or Terrain are walkable. A hit on layer
                            // 20 selects Emery instead. A route holds at most 29 waypoints, as the
                            // line needs one more slot for the current position.
                            if ((raycastHit.collider.name == "Plane" || raycastHit.collider.name == "Terrain") && record < path.Length - 1)
                            {
                                isPath = true;
                                // The first waypoint after Shift was released starts a new route,
                                // which replaces the one being run.
                                if (record == 0)
                                {
                                    recordRunPoint = 0;
                                }
                                path[record] = new Vector3(raycastHit.point.x, 0.5f, raycastHit.point.z);
                                record++;
                                recordPoint = record;
                                // Target stays on the waypoint being run, so adding waypoints does
                                // not change the current heading.
                                target = path[recordRunPoint];
                            }
                            else if (raycastHit.collider.gameObject.layer == 20)
                            {

                                Emery = raycastHit.collider.gameObject;
                            }
                        }

                        else
                        {
                            // A plain click drops any route; if the hit is not walkable, the old
                            // target is kept.
                            isPath = false;
                            recordPoint = 0;
                            recordRunPoint = 0;
                            if (raycastHit.collider.name == "Plane" || raycastHit.collider.name == "Terrain")
                            {
                                target = new Vector3(raycastHit.point.x, 0.5f, raycastHit.point.z);
                            }
                            else if (raycastHit.collider.gameObject.layer == 20)
                            {

                                Emery = raycastHit.collider.gameObject;
                            }
                        }

                    }


                    if (Input.GetKeyUp(KeyCode.LeftShift))
                    {
                        record = 0;
                    }
                }

                #endregion 
                #region 回合制
                if (Cimera_IFA_ALL.回合制)
                {

                }
                #endregion
            }


            #region
            // A jump sets vertical speed to up and keeps the horizontal velocity.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (jump)
                {
                    GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, up, GetComponent<Rigidbody>().velocity.z);
                    jump = false;
                }
            }

            if (Emery != null)
            {
                if (用电击枪)
                {

                }
                else if (用水炮枪)
                {

                }
                else if (用热烟雾弹)
                {

                }
                else if (用冰法杖)
                {

                }
                else if (用扩音器)
                {

                }
                else if (用手刃箭)
                {

                }
                else if (踢)
                {

                }
                else if (拳击)
                {

                }
                else if (抱)
                {

                }


            }
            #endregion



            #endregion


        }
        #endregion
        #region 运动
        // Distance is measured in XZ only, so a height difference cannot stop arrival within 0.1.
        if (Vector3.Distance(new Vector3(target.x, 0, target.z), new Vector3(transform.position.x, 0, transform.position.z)) > 0.1f)
        {
            #region 可打断



            if (isPath == false)
            {
                save[0] = transform.position;
                save[1] = target;
                routeLine.positionCount = 2;
                routeLine.SetPositions(save);
            }
            else
            {

                save[0] = transform.position;
                // Example: recordPoint = 3 and recordRunPoint = 1 copy path[1] and path[2] into
                // save[1] and save[2], and the line gets 3 points.
                for (int i = 1; i < recordPoint - recordRunPoint + 1; i++)
                {
                    save[i] = path[(i - 1) + recordRunPoint];
                }
                routeLine.positionCount = recordPoint + 1 - recordRunPoint;
                routeLine.SetPositions(save);
            }

            // Horizontal speed is S/50 toward target; the vertical velocity is kept so gravity and
            // jumps still act.
            GetComponent<Rigidbody>().velocity = new Vector3((target - transform.position).x, 0, (target - transform.position).z).normalized * GetComponent<Attributes_IFA_ALL>().S / 50 + new Vector3(0, GetComponent<Rigidbody>().velocity.y, 0);
            seeTarget.transform.LookAt(new Vector3(target.x, transform.position.y, target.z));
            #endregion


        }
        else
        {
            #region 可打断


            if (isPath == false)
            {
                save[0] = transform.position;
                // The end point sits at height 0.5, the same height used for clicked targets.
                save[1] = new Vector3(target.x, 0.5f, target.z);
                routeLine.positionCount = 2;
                routeLine.SetPositions(save);
            }
            else
            {
                save[0] = transform.position;
                for (int i = 1; i < recordPoint - recordRunPoint + 1; i++)
                {
                    save[i] = path[(i - 1) + recordRunPoint];
                }
                try
                {
                    routeLine.positionCount = recordPoint + 1 - recordRunPoint;
                }
                catch
                {
                    print(recordPoint.ToString() + recordRunPoint.ToString());
                }
                routeLine.SetPositions(save);
            }
            if (isPath)
            {
                // After the last waypoint this reads path[recordPoint], which is outside the
                // route; the block below then replaces target in the same frame.
                recordRunPoint++;
                target = path[recordRunPoint];
            }
            // Horizontal motion stops on arrival, and vertical velocity is kept.
            GetComponent<Rigidbody>().velocity = new Vector3(0, GetComponent<Rigidbody>().velocity.y, 0);
            #endregion

        }
        // The recordPoint != 0 test keeps this from firing when no route exists.
        if (recordPoint == recordRunPoint && recordPoint != 0)
        {
            isPath = false;
            recordPoint = 0;
            recordRunPoint = 0;
            target = transform.position;
        }

        // look turns at most AngleSpeed degrees per second toward seeTarget's rotation.
        look.transform.rotation = Quaternion.RotateTowards(look.transform.rotation, seeTarget.transform.rotation, GetComponent<Attributes_IFA_ALL>().AngleSpeed * Time.deltaTime);



        #endregion



    }

    #region Reset




    #endregion
    /// <summary>
    /// Clears all five mode flags, then sets the one whose name equals the dropdown caption; any
    /// other caption leaves every mode off. Control is cleared so the new mode does not snap target
    /// to the body on its first frame.
    /// </summary>
    public void Change()
    {

        Cimera_IFA_ALL.回合制 = Cimera_IFA_ALL.战略视角 = Cimera_IFA_ALL.主视角 = Cimera_IFA_ALL.三维 = Cimera_IFA_ALL.切面 = false;
        if (Dropdown.GetComponent<Dropdown>().captionText.text == "切面")
        {
            Cimera_IFA_ALL.切面 = true;
            Control = false;
            // Makes the next Update in 切面 mode copy targetSave into targetSaveFinal.
            isStart = true;
        }
        else if (Dropdown.GetComponent<Dropdown>().captionText.text == "三维")
        {
            Cimera_IFA_ALL.三维 = true;
            Control = false;

        }
        else if (Dropdown.GetComponent<Dropdown>().captionText.text == "主视角")
        {
            Cimera_IFA_ALL.主视角 = true;
            Control = false;

        }
        else if (Dropdown.GetComponent<Dropdown>().captionText.text == "战略视角")
        {
            Cimera_IFA_ALL.战略视角 = true;
            Control = false;

        }
        else if (Dropdown.GetComponent<Dropdown>().captionText.text == "回合制")
        {
            Cimera_IFA_ALL.回合制 = true;
            Control = false;
        }
    }
    /// <summary>
    /// Any contact with a collider named Plane or Terrain re-arms the jump, including a side hit.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.name == "Plane" || collision.collider.name == "Terrain")
        {
            jump = true;
        }
    }


}
