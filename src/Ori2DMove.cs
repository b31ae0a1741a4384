/*
 * Drives a character in the y–z plane by writing its Rigidbody velocity directly every frame from
 * keyboard input. The collision callbacks keep a list of touched colliders and a contact flag.
 * Update picks the contact or airborne branch from that flag, and in the contact branch the offset
 * to the first contact point decides whether left/right or up/down keys steer. Velocity is summed
 * from per-axis parts kept in fields between frames: vertical, steering, dash, and extra launch
 * parts in the air. Holding v aims a throw and draws its predicted arc on Line2, and releasing v
 * spawns the thrown object. Start must run first, since it caches the line renderers and the
 * number of arc points.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ori2DMove : MonoBehaviour
{
    public float move = 10f;
    public float jump = 5f;
    /// <summary>
    /// Jump counter: reset to 0 on contact and raised by one when the last contact is left and by
    /// each mid-air jump.
    /// </summary>
    public float Space;
    /// <summary>
    /// Dash counter: a dash starts only while this is 0, and it is reset to 0 on contact, so one
    /// dash is allowed per landing.
    /// </summary>
    public float Alt;

    /// <summary>
    /// Selects the branch in Update: true uses the contact rules, false applies gravity and the
    /// mid-air actions.
    /// </summary>
    public bool isOnCollisionStay;
    // The colliders touched now: contact ends only when the last of them is left.
    List<Collider> 接触物 = new List<Collider>();
    public float 重力 = -10f;
    public float 滑翔下降速率 = -2.5f;
    public float jumpself;
    public float ArrowAngle;
    public Vector3 speedsave;
    /// <summary>
    /// Needs a child named "PS" with a ParticleSystem and both Line objects assigned; Line2's
    /// position count sets how many arc points are drawn.
    /// </summary>
    public void Start()
    {
        transform.Find("PS").GetComponent<ParticleSystem>().Stop();
        lineRenderer = Line.GetComponent<LineRenderer>();
        lineRenderer2 = Line2.GetComponent<LineRenderer>();
        lineNumber = Line2.GetComponent<LineRenderer>().positionCount;
    }
    public GameObject Line;
    public GameObject Line2;
    LineRenderer lineRenderer;
    LineRenderer lineRenderer2;

    public GameObject Throwsphere;
    public int c;

    /// <summary>
    /// Dash decay factor, grown by 1.2 per second during a dash and reset to 0 when the dash ends.
    /// </summary>
    public float a;
    Vector3 contactOffset;
    public float 重力层;
    bool 重力防黏着;
    public float 重力层最大下落速度;
    float 移动层左;
    float 移动层右;
    float 移动层上;
    float 移动层下;
    public bool 炮弹跳跃中;
    public Vector3 炮弹跳跃层;

    bool 左冲刺;
    bool 右冲刺;
    float 冲刺层;
    public float 冲刺速度;

    public float 灵光迸射速度;

    public float 抛射角度;

    public int lineNumber = 0;
    /// <summary>
    /// Facing: true faces left, toward negative z, and false faces right; it sets the sign of the
    /// throw and dash along z.
    /// </summary>
    public bool 朝向;
    public Vector3[] linePoints;
    public Vector3 惯性;
    /// <summary>
    /// Extra velocity added in the air, cleared on every contact.
    /// </summary>
    public Vector3 惯性层;
    public bool 惯性层进行中;

    public float 弹簧草弹射速度;
    public float 弹簧草层;

    public bool 蓝草捕捉;
    public Vector3 蓝草位置;
    public bool 蓝草捕捉动画层;
    public float 上升气流力 = 10f;
    public bool 被上升气流;

    public bool 有惯性;
    public GameObject midi;
    public GameObject midiSing;
    void Update()
    {
        if (isOnCollisionStay == true)
        {
            if (Input.GetKeyUp("v"))
            {
                for (int i = 0; i < lineNumber; i++)
                {
                    // On release, each preview point is shifted 300 units along z before the
                    // object is thrown.
                    linePoints[i] = linePoints[i] + new Vector3(0f, 0f, 300f);
                }
                lineRenderer2.SetPositions(linePoints);
                GameObject thrown;
                thrown = GameObject.Instantiate(Throwsphere);
                thrown.transform.position = transform.position;
                if (朝向 == true)
                {
                    // The throw keeps the angle's sine on y and its cosine on z; with 抛射角度 = 30
                    // and 灵光迸射速度 = 20, Sin(30/57.3) ≈ 0.5 and Cos ≈ 0.866, giving y = 10 and z =
                    // -17.3 facing left.
                    thrown.GetComponent<Rigidbody>().velocity = new Vector3(0, 灵光迸射速度 * Mathf.Sin(抛射角度 / 57.3f), -灵光迸射速度 * Mathf.Cos(抛射角度 / 57.3f));
                }
                else
                {
                    thrown.GetComponent<Rigidbody>().velocity = new Vector3(0, 灵光迸射速度 * Mathf.Sin(抛射角度 / 57.3f), 灵光迸射速度 * Mathf.Cos(抛射角度 / 57.3f));
                }
            }
            else if (Input.GetKey("v") == true)
            {
                lineRenderer2.positionCount = lineNumber;
                linePoints = new Vector3[lineNumber + 1];
                if (Input.GetKey("left") == true)
                {
                    朝向 = true;
                }
                if (Input.GetKey("right") == true)
                {
                    朝向 = false;
                }
                if (Input.GetKey("up") == true)
                {
                    // Up raises the angle by 60 per second, or 20 with left shift held; once the
                    // angle reaches or passes 90 it is set back to 90 on the next frame up is
                    // held.
                    if (抛射角度 < 90f)
                    {
                        if (Input.GetKey("left shift") == true)
                        {
                            抛射角度 = 抛射角度 + Time.deltaTime * 20f;
                        }
                        else
                        {
                            抛射角度 = 抛射角度 + Time.deltaTime * 60f;
                        }
                    }
                    else
                    {
                        抛射角度 = 90f;
                    }
                }
                if (Input.GetKey("down") == true)
                {
                    if (抛射角度 > -90f)
                    {
                        if (Input.GetKey("left shift") == true)
                        {
                            抛射角度 = 抛射角度 - Time.deltaTime * 20f;
                        }
                        else
                        {
                            抛射角度 = 抛射角度 - Time.deltaTime * 60f;
                        }
                    }
                    else
                    {
                        抛射角度 = -90f;
                    }
                }
                // Point i is the position at time t = i/10 seconds under speed and 重力: with speed
                // 20 at 30 and 重力 = -10, point 10 sits at t = 1, y offset 10 - 5 = 5 and z offset
                // ±17.3.
                for (int i = 0; i < lineNumber; i++)
                {
                    if (朝向 == false)
                    {
                        linePoints[i] = new Vector3(0f, transform.position.y + Mathf.Sin(抛射角度 / 57.3f) * i * 灵光迸射速度 / 10f + 0.5f * 重力 * Mathf.Pow(i / 10f, 2), transform.position.z + Mathf.Cos(抛射角度 / 57.3f) * i * 灵光迸射速度 / 10f);
                    }
                    else
                    {
                        linePoints[i] = new Vector3(0f, transform.position.y + Mathf.Sin(抛射角度 / 57.3f) * i * 灵光迸射速度 / 10f + 0.5f * 重力 * Mathf.Pow(i / 10f, 2), transform.position.z - Mathf.Cos(抛射角度 / 57.3f) * i * 灵光迸射速度 / 10f);
                    }
                }
                lineRenderer2.SetPositions(linePoints);
            }
            else
            {
                // contactOffset is the offset from the first contact point. A small z offset means the
                // contact is above or below, so left/right steering and dashing apply only then.
                if (contactOffset.z < 0.3f && contactOffset.z > -0.3f)
                {
                    // The dash speed falls off as 冲刺速度 / (1 + a)²; a gains 1.2 per second, so when
                    // 冲刺结束 runs after 1.2 seconds, a ≈ 1.44 and a dash of 30 has slowed to about
                    // 5.
                    if (左冲刺 == true)
                    {
                        a = a + 1.2f * Time.deltaTime;
                        冲刺层 = -冲刺速度 / Mathf.Pow(1 + a, 2);
                    }
                    else if (右冲刺 == true)
                    {
                        a = a + 1.2f * Time.deltaTime;
                        冲刺层 = 冲刺速度 / Mathf.Pow(1 + a, 2);
                    }
                    else if (Input.GetKeyDown("left alt") && Alt == 0)
                    {
                        Alt++;
                        // Starting a dash zeroes the vertical part, so the dash begins level.
                        重力层 = 0f;
                        if (朝向 == true)
                        {
                            左冲刺 = true;
                            Invoke("冲刺结束", 1.2f);
                        }
                        else
                        {
                            右冲刺 = true;
                            Invoke("冲刺结束", 1.2f);
                        }
                    }
                    // While down is held the left/right parts are not updated and keep their last
                    // values.
                    if (Input.GetKey("down") != true)
                    {
                        if (Input.GetKey("left") && Input.GetKey("right"))
                        {
                            有惯性 = false;
                            移动层左 = -move;
                            移动层右 = move;
                        }
                        else if (Input.GetKey("left"))
                        {
                            有惯性 = false;
                            朝向 = true;
                            移动层左 = -move;
                            移动层右 = 0f;
                        }
                        else if (Input.GetKey("right"))
                        {
                            有惯性 = false;
                            朝向 = false;
                            移动层右 = move;
                            移动层左 = 0f;
                        }
                        else
                        {
                            移动层左 = 0f;
                            移动层右 = 0f;
                        }
                    }

                }
                // A small y offset means the contact is beside the character, as on a wall, so
                // up/down keys climb; standing on a floor, an offset of (0, 0.5, 0) allows only
                // left/right.
                if (contactOffset.y < 0.3f && contactOffset.y > -0.3f)
                {
                    if (Input.GetKey("up") && Input.GetKey("down"))
                    {
                        移动层上 = move;
                        移动层下 = -move;
                    }
                    else if (Input.GetKey("down"))
                    {
                        移动层下 = -move;
                        移动层上 = 0f;
                    }
                    else if (Input.GetKey("up"))
                    {
                        移动层上 = move;
                        移动层下 = 0f;
                    }
                    else
                    {
                        移动层上 = 0f;
                        移动层下 = 0f;
                    }
                }
                if (Input.GetKeyDown("space"))
                {
                    // On contact the vertical part is not pulled by gravity, so a jump here sets
                    // it once to 1.2 × jump.
                    重力层 = jump * 1.2f;
                }
                // x is always 0, and in contact the spring, cannon-jump and inertia parts are left
                // out of the velocity.
                GetComponent<Rigidbody>().velocity = new Vector3(0, 重力层 + 移动层上 + 移动层下, 移动层左 + 移动层右 + 冲刺层);
            }
        }
        else if (isOnCollisionStay == false)
        {

            if (Input.GetKeyUp("v"))
            {
                for (int i = 0; i < lineNumber; i++)
                {
                    linePoints[i] = linePoints[i] + new Vector3(0f, 0f, 300f);
                }
                lineRenderer2.SetPositions(linePoints);
                GameObject thrown;
                thrown = GameObject.Instantiate(Throwsphere);
                thrown.transform.position = transform.position;
                if (朝向 == true)
                {
                    thrown.GetComponent<Rigidbody>().velocity = new Vector3(0, 灵光迸射速度 * Mathf.Sin(抛射角度 / 57.3f), -灵光迸射速度 * Mathf.Cos(抛射角度 / 57.3f));
                }
                else
                {
                    thrown.GetComponent<Rigidbody>().velocity = new Vector3(0, 灵光迸射速度 * Mathf.Sin(抛射角度 / 57.3f), 灵光迸射速度 * Mathf.Cos(抛射角度 / 57.3f));
                }
            }
            else if (Input.GetKey("v") == true)
            {
                lineRenderer2.positionCount = lineNumber;
                linePoints = new Vector3[lineNumber + 1];
                if (Input.GetKey("left") == true)
                {
                    朝向 = true;
                }
                if (Input.GetKey("right") == true)
                {
                    朝向 = false;
                }
                if (Input.GetKey("up") == true)
                {
                    if (抛射角度 < 90f)
                    {
                        if (Input.GetKey("left shift") == true)
                        {
                            抛射角度 = 抛射角度 + Time.deltaTime * 20f;
                        }
                        else
                        {
                            抛射角度 = 抛射角度 + Time.deltaTime * 60f;
                        }
                    }
                    else
                    {
                        抛射角度 = 90f;
                    }
                }
                if (Input.GetKey("down") == true)
                {
                    if (抛射角度 > -90f)
                    {
                        if (Input.GetKey("left shift") == true)
                        {
                            抛射角度 = 抛射角度 - Time.deltaTime * 20f;
                        }
                        else
                        {
                            抛射角度 = 抛射角度 - Time.deltaTime * 60f;
                        }
                    }
                    else
                    {
                        抛射角度 = -90f;
                    }
                }
                for (int i = 0; i < lineNumber; i++)
                {
                    if (朝向 == false)
                    {
                        linePoints[i] = new Vector3(0f, transform.position.y + Mathf.Sin(抛射角度 / 57.3f) * i * 灵光迸射速度 / 10f + 0.5f * 重力 * Mathf.Pow(i / 10f, 2), transform.position.z + Mathf.Cos(抛射角度 / 57.3f) * i * 灵光迸射速度 / 10f);
                    }
                    else
                    {
                        linePoints[i] = new Vector3(0f, transform.position.y + Mathf.Sin(抛射角度 / 57.3f) * i * 灵光迸射速度 / 10f + 0.5f * 重力 * Mathf.Pow(i / 10f, 2), transform.position.z - Mathf.Cos(抛射角度 / 57.3f) * i * 灵光迸射速度 / 10f);
                    }
                }
                lineRenderer2.SetPositions(linePoints);
            }
            else
            {
                if (左冲刺 == true)
                {
                    a = a + 1.2f * Time.deltaTime;
                    冲刺层 = -冲刺速度 / Mathf.Pow(1 + a, 2);
                }
                else if (右冲刺 == true)
                {
                    a = a + 1.2f * Time.deltaTime;
                    冲刺层 = 冲刺速度 / Mathf.Pow(1 + a, 2);
                }
                else if (Input.GetKeyDown("left alt") && Alt == 0)
                {
                    Alt++;
                    重力层 = 0f;
                    if (朝向 == true)
                    {
                        左冲刺 = true;
                        Invoke("冲刺结束", 1.2f);
                    }
                    else
                    {
                        右冲刺 = true;
                        Invoke("冲刺结束", 1.2f);
                    }
                }


                // Leaving the parent set on contact stops the character from being carried along
                // by that object while airborne.
                transform.parent = null;
                if (Input.GetKey("left") && Input.GetKey("right"))
                {
                    有惯性 = false;
                    移动层左 = -move;
                    移动层右 = move;
                }
                else if (Input.GetKey("left"))
                {
                    有惯性 = false;
                    朝向 = true;
                    移动层左 = -move;
                    移动层右 = 0f;
                }
                else if (Input.GetKey("right"))
                {
                    有惯性 = false;
                    朝向 = false;
                    移动层右 = move;
                    移动层左 = 0f;
                }
                else
                {
                    移动层左 = 0f;
                    移动层右 = 0f;
                }
            }
            //滑翔
            if (Input.GetKey("left shift") && 重力层 < 滑翔下降速率)
            {
                重力层 = 滑翔下降速率;
            }
            else
            {
                重力层 = 重力层 + 重力 * Time.deltaTime;
            }
            if (Input.GetKeyDown("space"))
            {
                // Space is 0 on contact, and leaving the last contact adds one. Values 1 and 2 each
                // allow one mid-air jump; 3 stops them.
                if (Space == 1 || Space == 2)
                {
                    重力层 = jump;
                    Space++;
                }
                else if (Space == 0)
                {
                    重力层 = 1.2f * jump;
                }
            }
            //演奏
            if (Input.GetKeyDown("d"))
            {
                // Sets a fast downward speed and sets the Open and See fields on the midi and
                // MidiSing components.
                重力层 = -40;
                this.midi.GetComponent<midi>().Open = true;
                midiSing.GetComponent<MidiSing>().See = true;
            }
            // With 有惯性 set, steering and dash are ignored and only the vertical part and 惯性层 move
            // the character; any left or right press clears it.
            if (有惯性 == true)
            {
                GetComponent<Rigidbody>().velocity = new Vector3(0, 重力层, 0) + 惯性层;
            }
            else
            {
                GetComponent<Rigidbody>().velocity = new Vector3(0, 重力层 + 移动层上 + 移动层下 + 弹簧草层, 移动层左 + 移动层右 + 冲刺层) + 炮弹跳跃层 + 惯性层;
            }
        }
    }
    /// <summary>
    /// Each contact resets the jump counter, dash allowance, vertical speed and launch parts, then
    /// parents the character to the touched object, or for "cubeface" to that object's parent, so
    /// it moves along with it.
    /// </summary>
    private void OnCollisionEnter(Collision collision) //当碰到那个有这个脚本的物体的时候的反应
    {
        重力层 = 0;
        Space = 0;
        Alt = 0;
        接触物.Add(collision.collider);

        if (collision.gameObject.name == "cubeface")
        {
            transform.parent = collision.gameObject.transform.parent;
        }
        else
        {
            transform.parent = collision.gameObject.transform;
        }
        isOnCollisionStay = true;
        c = 0;
        炮弹跳跃中 = false;
        炮弹跳跃层 = new Vector3(0, 0, 0);
        弹簧草层 = 0f;
        // This check comes after 重力层 is zeroed, so the spring launch speed replaces it.
        if (collision.gameObject.name == "弹簧草")
        {
            重力层 = 弹簧草弹射速度;
        }
        惯性层 = new Vector3(0, 0, 0);
        惯性层进行中 = false;
    }
    /// <summary>
    /// The contact flag and the jump counter change only when the list of touched colliders is
    /// empty.
    /// </summary>
    private void OnCollisionExit(Collision collision)
    {
        // A collider destroyed or switched off while touched sends no exit, so it is dropped here too.
        接触物.Remove(collision.collider);
        接触物.RemoveAll(c => c == null || !c.enabled || !c.gameObject.activeInHierarchy);
        if (接触物.Count == 0)
        {
            isOnCollisionStay = false;
            Space++;
        }
        // Climbing speed is cleared on leaving any contact, so it does not carry into the air.
        移动层上 = 0f;
        移动层下 = 0f;
        // A dash that goes on in the air keeps decaying from where it was.
        if (左冲刺 == false && 右冲刺 == false)
        {
            a = 0;
        }
    }
    private void OnCollisionStay(Collision collision)
    {
        // Runs every physics step while touching, so the contact flag is set again after an exit
        // if another contact remains.
        isOnCollisionStay = true;
        // Only the first contact point feeds contactOffset.
        contactOffset = transform.position - collision.contacts[0].point;
    }
    /// <summary>
    /// Ends a cannon jump by clearing its velocity part, the dash factor and the vertical speed.
    /// </summary>
    private void JumpSelfEnd()
    {
        炮弹跳跃中 = false;
        a = 0;
        炮弹跳跃层 = new Vector3(0, 0, 0);
        重力层 = 0;
    }
    private void 重力防黏着系统()
    {
        重力防黏着 = false;
    }
    /// <summary>
    /// Invoked 1.2 seconds after a dash starts; clearing a lets the next dash start at full speed.
    /// </summary>
    void 冲刺结束()
    {
        左冲刺 = false;
        右冲刺 = false;
        a = 0;
        冲刺层 = 0f;
    }
    /// <summary>
    /// Clears the extra air velocity and its in-progress flag.
    /// </summary>
    void 惯性层结束()
    {
        惯性层 = new Vector3(0, 0, 0);
        惯性层进行中 = false;
    }

}
