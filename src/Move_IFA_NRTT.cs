/*
 * Drives one unit. While the unit is selected, a right click released at the press pixel sends it
 * to a ground point or marks an enemy, and Shift clicks queue waypoints in path. Every frame it
 * moves the unit toward target, redraws its route in its own LineRenderer, turns look toward
 * seeTarget and sets canAttack on the sibling Attack_IFA_NRTT once they are aligned. Reaching
 * target advances to the next waypoint or ends the move. Selection comes from CubeChoose and Team
 * through self and Control(), and Control with a digit files the unit into a group on the parent
 * Team.
 */
using UnityEngine;

public class Move_IFA_NRTT : MonoBehaviour {
	/// <summary>
	/// The current destination; when it equals the unit's position, the unit is idle. Start and S
	/// set it to the position.
	/// </summary>
	public Vector3 target;
	/// <summary>
	/// Distance per second passed to MoveTowards.
	/// </summary>
	public float speed;
	public float addspeed;
	/// <summary>
	/// Prefab only; Start instantiates a copy so each unit owns its route line.
	/// </summary>
	public LineRenderer line;
	/// <summary>
	/// path holds 30 points, which caps the route length; save holds them and the unit's own position.
	/// </summary>
	public Vector3[] save = new Vector3[31];
	private LineRenderer routeLine;//运动
	public int record = 0;//路线坐标记录
	public Vector3[] path = new Vector3[30];//路线坐标点
	/// <summary>
	/// Number of stored waypoints. recordRunPoint never passes it, and both go back to 0 once they
	/// meet.
	/// </summary>
	public int recordPoint;//路线坐标点总数
	/// <summary>
	/// Index of the waypoint now being approached; the route line starts from it.
	/// </summary>
	public int recordRunPoint;//路线坐标点运动数
	public bool isPath;//路线移动
	/// <summary>
	/// Selected flag, written by CubeChoose and Team. It gates all input here, and Control() must
	/// be called after a change to show or hide CtrlRound.
	/// </summary>
	public bool self = false;
	public GameObject look;
	/// <summary>
	/// Degrees per second for look; at 120 a half turn takes 1.5 seconds.
	/// </summary>
	public float AngleSpeed = 120f;
	/// <summary>
	/// Snapped at once with LookAt; look then follows it at AngleSpeed.
	/// </summary>
	public GameObject seeTarget;//看向物体
	public GameObject MC;
	public GameObject CtrlRound;
	/// <summary>
	/// Mouse position at the right-button press; only a release at exactly the same pixel is taken
	/// as a command.
	/// </summary>
	public float x;
	public float y;
	void Start()
	{
		target = transform.position;
		routeLine = Instantiate(line);
		// The line takes the unit's own material, so each route is drawn like its unit.
		routeLine.material = GetComponent<Renderer>().material;
		save[0] = save[1] = Vector3.zero;
		routeLine.positionCount = 2;
		routeLine.SetPositions(save);
	}
	void Update()
	{
		if(Input.GetMouseButtonDown(1) && self)
		{
			x = Input.mousePosition.x;
			y = Input.mousePosition.y;
		}
		RaycastHit hit;
		if (Input.GetMouseButtonUp(1) && self && Input.mousePosition.x == x && Input.mousePosition.y == y)
		{
			// The ray goes from the main camera through the cursor; when nothing is hit, the click
			// does nothing.
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{
				if (Input.GetKey(KeyCode.LeftShift))//路线点
				{
					// Only a ground point starts or extends a route, and a full route takes no more.
					if (hit.collider.name == "Plane" && recordPoint < path.Length)
					{
						isPath = true;
						GetComponent<Attack_IFA_NRTT>().PlayerControl = true;
						// The point goes after the route still being run, or at path[0] when none runs.
						record = recordPoint;
						path[record] = new Vector3(hit.point.x, 0.5f, hit.point.z);
						record++;
						recordPoint = record;
						// On a new route recordRunPoint is 0, so the unit heads for the first
						// point; on a route already running, target stays on its current waypoint.
						target = path[recordRunPoint];
					}
				}
				else//点击坐标点
				{
					// A plain click drops any route. A ground hit sets a new target. A hit on
					// layer 9 that is not this unit only sets Emery and leaves target where it
					// was.
					isPath = false;
					recordPoint = 0;
					recordRunPoint = 0;
					if (hit.collider.name == "Plane")
					{
						target = new Vector3(hit.point.x, 0.5f, hit.point.z);
					}
					if (hit.collider.gameObject.layer == 9 && hit.collider.gameObject != transform.gameObject)
					{
						GetComponent<Attack_IFA_NRTT>().Emery = hit.collider.gameObject;
					}
				}
			}
		}
		if (Input.GetKeyUp(KeyCode.LeftShift))
		{
			// Releasing Shift resets record; the next Shift click takes it from recordPoint again.
			record = 0;
		}
		if(target != transform.position)
		{
			if(!isPath)
			{
				save[0] = transform.position;
				save[1] = target;
				routeLine.positionCount = 2;
				routeLine.SetPositions(save);
			}
			else
			{
				save[0] = transform.position;
				// The route line is the unit's position followed by the waypoints not yet reached.
				// Example: recordPoint 3 and recordRunPoint 1 give save[1]=path[1],
				// save[2]=path[2] and 3 line points.
				for(int i=1;i<recordPoint-recordRunPoint+1;i++)
				{
					save[i] = path[i - 1 + recordRunPoint];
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
			// MoveTowards never overshoots, so the position ends exactly on target, which the
			// inequality check above relies on to notice arrival.
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			seeTarget.transform.LookAt(target);
		}
        else
        {
			// When the last waypoint is reached, recordRunPoint equals recordPoint: no slot is
			// read, and the check below resets the path in the same frame.
			if(isPath)
			{
				recordRunPoint++;
				if (recordRunPoint < recordPoint) target = path[recordRunPoint];
			}
			else
			{
				// A single move has ended, so PlayerControl is cleared on the attack component.
				GetComponent<Attack_IFA_NRTT>().PlayerControl = false;
			}
			// While idle, seeTarget faces the current Emery, so look turns toward the enemy.
			if(GetComponent<Attack_IFA_NRTT>().Emery != null)
			{
				seeTarget.transform.LookAt(GetComponent<Attack_IFA_NRTT>().Emery.transform.position);
			}
        }
		look.transform.rotation = Quaternion.RotateTowards(look.transform.rotation, seeTarget.transform.rotation, AngleSpeed * Time.deltaTime);
		// canAttack is true only once look has finished turning to seeTarget, so any pending turn
		// blocks attacks.
		if (seeTarget.transform.rotation == look.transform.rotation)
			GetComponent<Attack_IFA_NRTT>().canAttack = true;
        else
			GetComponent<Attack_IFA_NRTT>().canAttack = false;
        // The last waypoint has been passed: the route is cleared and target is pinned to the
        // position so the unit stays idle.
        if (recordPoint == recordRunPoint && recordPoint != 0)
        {
			isPath = false;
			recordPoint = 0;
			recordRunPoint = 0;
			target = transform.position;
        }
		// S stops only selected units.
		if (Input.GetKeyDown(KeyCode.S) && this.self)
		{
			S();
			GetComponent<Attack_IFA_NRTT>().key = KeyCode.None;//防止出现停止后仍在追踪
		}
		if (self)
		{
			if (Input.GetKey(KeyCode.LeftControl))
			{
				if (Input.GetKeyDown(KeyCode.Alpha0))
				{
					// Control with a digit stores this unit in that number's group on the parent
					// Team. Each group array needs at least 12 entries. Every selected unit runs this in
					// the same frame, so a slot is emptied only if it holds no other selected unit.
					for (int i = 0; i < 12; i++)
                    {
						if (transform.parent.GetComponent<Team>().team0[i] == null || transform.parent.GetComponent<Team>().team0[i] == gameObject || !transform.parent.GetComponent<Team>().team0[i].GetComponent<Move_IFA_NRTT>().self)
							transform.parent.GetComponent<Team>().team0[i] = null;
					}
					// The unit takes the first empty slot; if all 12 slots still hold other
					// selected units, it is not added.
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team0[i] == null)
						{
							transform.parent.GetComponent<Team>().team0[i] = gameObject;
							break;
						}
					}
				}
				else if (Input.GetKeyDown(KeyCode.Alpha1))
				{
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team1[i] == null || transform.parent.GetComponent<Team>().team1[i] == gameObject || !transform.parent.GetComponent<Team>().team1[i].GetComponent<Move_IFA_NRTT>().self)
							transform.parent.GetComponent<Team>().team1[i] = null;
					}
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team1[i] == null)
						{
							transform.parent.GetComponent<Team>().team1[i] = gameObject;
							break;
						}
					}
				}
				else if (Input.GetKeyDown(KeyCode.Alpha2))
				{
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team2[i] == null || transform.parent.GetComponent<Team>().team2[i] == gameObject || !transform.parent.GetComponent<Team>().team2[i].GetComponent<Move_IFA_NRTT>().self)
							transform.parent.GetComponent<Team>().team2[i] = null;
					}
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team2[i] == null)
						{
							transform.parent.GetComponent<Team>().team2[i] = gameObject;
							break;
						}
					}
				}
				else if (Input.GetKeyDown(KeyCode.Alpha3))
				{
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team3[i] == null || transform.parent.GetComponent<Team>().team3[i] == gameObject || !transform.parent.GetComponent<Team>().team3[i].GetComponent<Move_IFA_NRTT>().self)
							transform.parent.GetComponent<Team>().team3[i] = null;
					}
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team3[i] == null)
						{
							transform.parent.GetComponent<Team>().team3[i] = gameObject;
							break;
						}
					}
				}
				else if (Input.GetKeyDown(KeyCode.Alpha4))
				{
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team4[i] == null || transform.parent.GetComponent<Team>().team4[i] == gameObject || !transform.parent.GetComponent<Team>().team4[i].GetComponent<Move_IFA_NRTT>().self)
							transform.parent.GetComponent<Team>().team4[i] = null;
					}
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team4[i] == null)
						{
							transform.parent.GetComponent<Team>().team4[i] = gameObject;
							break;
						}
					}
				}
				else if (Input.GetKeyDown(KeyCode.Alpha5))
				{
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team5[i] == null || transform.parent.GetComponent<Team>().team5[i] == gameObject || !transform.parent.GetComponent<Team>().team5[i].GetComponent<Move_IFA_NRTT>().self)
							transform.parent.GetComponent<Team>().team5[i] = null;
					}
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team5[i] == null)
						{
							transform.parent.GetComponent<Team>().team5[i] = gameObject;
							break;
						}
					}
				}
				else if (Input.GetKeyDown(KeyCode.Alpha6))
				{
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team6[i] == null || transform.parent.GetComponent<Team>().team6[i] == gameObject || !transform.parent.GetComponent<Team>().team6[i].GetComponent<Move_IFA_NRTT>().self)
							transform.parent.GetComponent<Team>().team6[i] = null;
					}
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team6[i] == null)
						{
							transform.parent.GetComponent<Team>().team6[i] = gameObject;
							break;
						}
					}
				}
				else if (Input.GetKeyDown(KeyCode.Alpha7))
				{
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team7[i] == null || transform.parent.GetComponent<Team>().team7[i] == gameObject || !transform.parent.GetComponent<Team>().team7[i].GetComponent<Move_IFA_NRTT>().self)
							transform.parent.GetComponent<Team>().team7[i] = null;
					}
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team7[i] == null)
						{
							transform.parent.GetComponent<Team>().team7[i] = gameObject;
							break;
						}
					}
				}
				else if (Input.GetKeyDown(KeyCode.Alpha8))
				{
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team8[i] == null || transform.parent.GetComponent<Team>().team8[i] == gameObject || !transform.parent.GetComponent<Team>().team8[i].GetComponent<Move_IFA_NRTT>().self)
							transform.parent.GetComponent<Team>().team8[i] = null;
					}
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team8[i] == null)
						{
							transform.parent.GetComponent<Team>().team8[i] = gameObject;
							break;
						}
					}
				}
				else if (Input.GetKeyDown(KeyCode.Alpha9))
				{
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team9[i] == null || transform.parent.GetComponent<Team>().team9[i] == gameObject || !transform.parent.GetComponent<Team>().team9[i].GetComponent<Move_IFA_NRTT>().self)
							transform.parent.GetComponent<Team>().team9[i] = null;
					}
					for (int i = 0; i < 12; i++)
					{
						if (transform.parent.GetComponent<Team>().team9[i] == null)
						{
							transform.parent.GetComponent<Team>().team9[i] = gameObject;
							break;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Pressing the unit's collider records it on the CubeChoose held by MC, which selects it if
	/// the button is released without a drag.
	/// </summary>
	void OnMouseDown()
	{
		MC.GetComponent<CubeChoose>().choose = transform.gameObject;
	}
	/// <summary>
	/// Stops in place. target becomes the current position, a route is dropped, the route line
	/// collapses to a point, and seeTarget snaps to look so turning stops too.
	/// </summary>
	public void S()
	{
		isPath = false;
		recordPoint = 0;
		recordRunPoint = 0;
		target = transform.position;
		save[0] = transform.position;
		save[1] = transform.position;
		routeLine.positionCount = 2;
		routeLine.SetPositions(save);
		seeTarget.transform.rotation = look.transform.rotation;
	}
	/// <summary>
	/// Makes CtrlRound's visibility follow self; callers set self first and then call this.
	/// </summary>
	public void Control()
	{
        if (self)
        {
			CtrlRound.SetActive(true);
		}
		else
        {
			CtrlRound.SetActive(false);
		}
    }
}
