/*
 * Moves a rigidbody toward target and draws its remaining route with a cloned LineRenderer. While
 * the object has no parent, Update rotates it toward the rotation seeTarget gets when aimed
 * between two look objects. It can also place target beyond positionAlt[1], then moves until
 * within 0.3 units and snaps onto it. In path mode each arrival loads the next path point, and
 * reaching the last one ends path mode. 瞬间更新 runs the same move step on demand, without the
 * steering.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody))]
public class rigidbodyMirror : MonoBehaviour
{
    public GameObject[] look = new GameObject[2];
    public GameObject[] positionAlt = new GameObject[2];
    public float dis = 5;
    public Vector3 target;
    public Vector3[] save = new Vector3[30];
    public Vector3[] path = new Vector3[30];
    public GameObject[] recordEmery = new GameObject[30];
    public float speed = 30, angleSpeed=180;
    float x, y;
    public GameObject Emery;
    public int record;
    /// <summary>
    /// This marks the end of the route. Points path[recordRunPoint] through path[recordPoint-1] are
    /// still to be reached.
    /// </summary>
    public int recordPoint;
    public int recordRunPoint;
    public bool isPath;

    LineRenderer routeLine;
    public GameObject seeTarget;
    public LineRenderer line;
    void Start()
    {
        routeLine = Instantiate(line);
        // Target starts at the current position, so the body stays still until something changes
        // target.
        target = transform.position;
        routeLine.material = GetComponent<Renderer>().material;
        save[1] = save[0] = default(Vector3);
        routeLine.positionCount = 2;
        routeLine.SetPositions(save);
    }

    // Update is called once per frame
    void Update()
    {
        // A parented object does not rotate, move or redraw its line.
        if (transform.parent == null)
        {
            if (look[0] != null && look[1] != null)
            {
                // Takes the point toward look[1] at look[0]'s distance and averages it with
                // look[0]. With this object at the origin, look[0] at (2,0,0) and look[1] at
                // (0,0,4), the point is (1,0,1).
                seeTarget.transform.LookAt((look[0].transform.position + transform.position + (look[1].transform.position - transform.position) * Vector3.Distance(look[0].transform.position, transform.position) / Vector3.Distance(look[1].transform.position, transform.position)) / 2);
                if (seeTarget.transform.rotation != transform.rotation)
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, seeTarget.transform.rotation, angleSpeed * Time.deltaTime);
            }
            if (positionAlt[0] != null && positionAlt[1] != null)
            {
                // Extends the line from positionAlt[0] through positionAlt[1] by dis. Positions
                // (0,0,0) and (3,0,4) with dis 5 give (6,0,8).
                target = positionAlt[1].transform.position + (positionAlt[1].transform.position - positionAlt[0].transform.position).normalized * dis;
            }
            if (Vector3.Distance(target, transform.position) > 0.3f)
            {
                if (!isPath)
                {
                    save[0] = transform.position;
                    save[1] = target;
                    routeLine.positionCount = 2;
                    routeLine.SetPositions(save);
                }
                else
                {
                    save[0] = transform.position;
                    // Copies the unreached points. With recordPoint 5 and recordRunPoint 2,
                    // path[2..4] goes into save[1..3] and the count becomes 4. save holds 30
                    // entries, which limits recordPoint-recordRunPoint+1.
                    for (int i = 1; i < recordPoint - recordRunPoint + 1; i++)
                        save[i] = path[i - 1 + recordRunPoint];
                    routeLine.positionCount = recordPoint + 1 - recordRunPoint;
                    routeLine.SetPositions(save);
                }
                // Speed is the literal 30 units per second, not the speed field. The 0.3 check
                // ends the approach.
                GetComponent<Rigidbody>().velocity = (target - transform.position).normalized * 30;
            }
            else
            {
                transform.position = target;
                if (!isPath)
                {
                    save[0] = transform.position;
                    save[1] = target;
                    routeLine.positionCount = 2;
                    routeLine.SetPositions(save);
                }
                else
                {
                    save[0] = transform.position;
                    for (int i = 1; i < recordPoint - recordRunPoint + 1; i++)
                        save[i] = path[i - 1 + recordRunPoint];
                    // If setting the count throws, both indices are printed joined together (5 and
                    // 2 print as 52) and drawing continues.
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
                // After the last arrival, recordRunPoint equals recordPoint. The reset below then
                // leaves path mode and replaces the target just loaded with the current position.
                if (isPath)
                {
                    recordRunPoint++;
                    target = path[recordRunPoint];
                }
                GetComponent<Rigidbody>().velocity = default(Vector3);
            }
            // The reset is skipped while recordPoint is 0.
            if (recordPoint == recordRunPoint && recordPoint != 0)
            {
                isPath = false;
                recordPoint = 0;
                recordRunPoint = 0;
                target = transform.position;
            }
        }
    }
    /// <summary>
    /// Repeats Update's move, draw and path-advance step without the look or positionAlt steering,
    /// so a new target or path takes effect as soon as this is called.
    /// </summary>
    public void 瞬间更新()
    {
        if (transform.parent == null)
        {
            if (Vector3.Distance(target, transform.position) > 0.3f)
            {
                if (!isPath)
                {
                    save[0] = transform.position;
                    save[1] = target;
                    routeLine.positionCount = 2;
                    routeLine.SetPositions(save);
                }
                else
                {
                    save[0] = transform.position;
                    for (int i = 1; i < recordPoint - recordRunPoint + 1; i++)
                        save[i] = path[i - 1 + recordRunPoint];
                    routeLine.positionCount = recordPoint + 1 - recordRunPoint;
                    routeLine.SetPositions(save);
                }
                GetComponent<Rigidbody>().velocity = (target - transform.position).normalized * 30;
            }
            else
            {
                transform.position = target;
                if (!isPath)
                {
                    save[0] = transform.position;
                    save[1] = target;
                    routeLine.positionCount = 2;
                    routeLine.SetPositions(save);
                }
                else
                {
                    save[0] = transform.position;
                    for (int i = 1; i < recordPoint - recordRunPoint + 1; i++)
                        save[i] = path[i - 1 + recordRunPoint];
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
                    recordRunPoint++;
                    target = path[recordRunPoint];
                }
                GetComponent<Rigidbody>().velocity = default(Vector3);
            }
            if (recordPoint == recordRunPoint && recordPoint != 0)
            {
                isPath = false;
                recordPoint = 0;
                recordRunPoint = 0;
                target = transform.position;
            }
        }
    }
}
