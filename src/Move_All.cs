/*
 * Moves a unit with its NavMeshAgent toward target, or through the first recordPoint entries of
 * path one point at a time, and draws the remaining route with a LineRenderer cloned from line.
 * Each frame it first fills an empty Emery from the Attack_Range on child index 1. It then steers
 * while more than 0.6 units from target horizontally, or on arrival advances recordRunPoint. When
 * recordRunPoint catches up with recordPoint, the path state is cleared.
 */
using UnityEngine;
using UnityEngine.AI;
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(NavMeshAgent))]
public class Move_All : MonoBehaviour
{
    public NavMeshAgent agent;
    public Vector3 target;
    public Vector3 targetSave;
    public int record;
    public int recordPoint;
    public int recordRunPoint;
    /// <summary>
    /// Scratch array for the route line: slot 0 holds the unit, and up to 30 further slots hold the
    /// remaining path points.
    /// </summary>
    public Vector3[] save = new Vector3[31];
    public Vector3[] path = new Vector3[30];
    public bool isPath;

    public GameObject Emery;
    public LineRenderer line;
    LineRenderer routeLine;
    public GameObject[] son;
    public int teamNumber;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        routeLine = Instantiate(line);
        target = transform.position;
        routeLine.material = GetComponent<Renderer>().material;
        save[1] = save[0] = new Vector3(0, 0, 0);
        routeLine.positionCount = 2;
        routeLine.SetPositions(save);
    }

    // Update is called once per frame
    void Update()
    {
        // A unit set as its own enemy is cleared. An empty slot takes the first entry of EmerySave
        // from child index 1, so that child must carry Attack_Range.
        if (Emery == gameObject)
        { 
            Emery = null;
        }
        else if (Emery == null && transform.GetChild(1).GetComponent<Attack_Range>().EmerySave.Count != 0)
        {
            Emery = transform.GetChild(1).GetComponent<Attack_Range>().EmerySave[0];
        }

        if (Vector3.Distance(new Vector3(target.x, 0, target.z), new Vector3(transform.position.x, 0, transform.position.z)) > 0.6f)
        {
            // SetDestination runs only when target differs from last frame's value, which is
            // stored in targetSave at the end of Update.
            if (target != targetSave)
            {
                agent.SetDestination(target);
            }
            agent.isStopped = false;

            if (isPath == false)
            {
                save[0] = transform.position;
                save[1] = target;
                routeLine.positionCount = 2;
                routeLine.SetPositions(save);

            }
            else if (isPath)
            {
                save[0] = transform.position;
                // Copies the unvisited points after the unit's position. Example: recordPoint 5
                // and recordRunPoint 2 give i = 1..3, so save[1..3] = path[2..4] and the line has
                // 4 points.
                for (int i = 1; i < recordPoint - recordRunPoint + 1; i++)
                {
                    save[i] = path[i - 1 + recordRunPoint];
                }
                try
                {
                    // A bad positionCount, such as more than the 31 slots in save, is caught here
                    // and only the two counters are printed.
                    routeLine.positionCount = recordPoint + 1 - recordRunPoint;
                    routeLine.SetPositions(save);
                }
                catch
                {
                    print(recordPoint.ToString() + recordRunPoint.ToString());
                }
            }
        }
        else if (isPath == false)
        {
            save[0] = transform.position;
            save[1] = transform.position;
            routeLine.positionCount = 2;
            routeLine.SetPositions(save);
            agent.SetDestination(transform.position);
        }
        else if (isPath)
        {
            // On reaching a path point the unit moves on to the next. When recordRunPoint reaches
            // the last point, the unit stays where it is until the reset below runs.
            recordRunPoint++;
            // Example with recordPoint 3: reaching path[1] sets recordRunPoint to 2 and targets
            // path[2]. Reaching that sets it to 3, which equals recordPoint, so target falls back
            // to the current position and the reset below clears the path in the same frame.
            target = recordRunPoint < recordPoint ? path[recordRunPoint] : transform.position;
            agent.SetDestination(target);
            save[0] = transform.position;
            for (int i = 1; i < recordPoint - recordRunPoint + 1; i++)
            {
                save[i] = path[i - 1 + recordRunPoint];
            }
            try
            {
                routeLine.positionCount = recordPoint + 1 - recordRunPoint;
                routeLine.SetPositions(save);
            }
            catch
            {
                print(recordPoint.ToString() + recordRunPoint.ToString());
            }
        }
        if (recordPoint == recordRunPoint && recordPoint != 0)
        {
            recordPoint = 0;
            recordRunPoint = 0;
            target = transform.position;
            record = 0;
            isPath = false;
        }
        targetSave = target;

    }
    /// <summary>
    /// The cloned route line and every entry of son are destroyed together with the unit.
    /// </summary>
    private void OnDestroy()
    {
        Destroy(routeLine.gameObject);
        foreach (GameObject i in son)
        {
            Destroy(i);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        // Touching a layer 20 trigger within 3 units of target ends a direct move early; a unit
        // following a path ignores it.
        if (other.gameObject.layer == 20 && Vector3.Distance(target, transform.position) < 3)
        {
            if (isPath == false)
            {
                target = transform.position;
                agent.isStopped = true;
            }
        }
    }
}
