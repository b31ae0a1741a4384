/*
 * Drives mouse and keyboard control of units: it keeps the current selection in UseSaveGameObject,
 * picking from the candidates in SaveGameObject by box drag or single click, and marks each chosen
 * object through its Reflect_Camera component. Right clicks become orders written onto the
 * selected objects' Move_All or Home_Produce components, with Shift building waypoint paths. Ctrl
 * plus a digit copies the selection into one of ten group lists, and a bare digit restores it.
 * OnPostRender draws the drag rectangle from positions Update records at mouse-down, and the
 * static end flag, shared with Home_Produce, stops the clock and shows the elapsed time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FrameSelection : MonoBehaviour
{
    /// <summary>
    /// Screen position of the last left or right mouse press; the release handlers compare against
    /// it to tell a drag from a click, and box selection uses it as one corner.
    /// </summary>
    private float x;
    private float y;
    public GameObject[] use;
    public GameObject choose;
    public Material rectMat;
    /// <summary>
    /// While true, mouse releases neither select nor issue orders and no drag rectangle is drawn;
    /// nothing in this class sets it.
    /// </summary>
    public static bool DragUnityMouse;
    /// <summary>
    /// Candidate pool for deselection and box selection; click selection does not consult it, so
    /// any raycast hit on layer 20 or 24 can be picked.
    /// </summary>
    public List<GameObject> SaveGameObject;
    /// <summary>
    /// Ten control groups, filled by Ctrl plus the matching digit and recalled by the bare digit;
    /// each holds the references copied from UseSaveGameObject at that moment.
    /// </summary>
    public List<GameObject> SaveGameObject0;
    public List<GameObject> SaveGameObject1;
    public List<GameObject> SaveGameObject2;
    public List<GameObject> SaveGameObject3;
    public List<GameObject> SaveGameObject4;
    public List<GameObject> SaveGameObject5;
    public List<GameObject> SaveGameObject6;
    public List<GameObject> SaveGameObject7;
    public List<GameObject> SaveGameObject8;
    public List<GameObject> SaveGameObject9;
    /// <summary>
    /// Current selection, which orders and group saves act on. Loops over it that touch components
    /// skip null entries, except the RightShift one, which catches the failure instead.
    /// </summary>
    public List<GameObject> UseSaveGameObject;
    private RaycastHit hit;
    private Ray ray;
    public GUIStyle style;
    public GameObject UI;
    /// <summary>
    /// Set on the frame LeftShift goes down; the next Shift right click consumes it.
    /// </summary>
    private bool newShiftPath;
    /// <summary>
    /// Shared game-over flag: Home_Produce sets it when a producer is destroyed, and once it is
    /// true the timer here stops and the result label is shown.
    /// </summary>
    public static bool end;
    /// <summary>
    /// Elapsed seconds, summed from scaled deltaTime, so it does not grow while the game is paused
    /// at timeScale 0.
    /// </summary>
    public float time;
    public GameObject ui;

    void Start()
    {
        // The game opens paused; S toggles timeScale between exactly 0 and 1, and any other value
        // leaves the toggle doing nothing.
        Time.timeScale = 0;
    }

    void Update()
    {
        if(end==true)
        {
            // Shows a fixed label followed by the elapsed seconds; this runs every frame after end
            // is set, but time no longer grows, so the text stays the same.
            ui.GetComponent<Text>().text = "花费时间:"+time;
            ui.SetActive(true);
        }
        else
        {
            time = time+Time.deltaTime;
        }
        if(Input.GetKeyDown(KeyCode.S))
        {
            if(Time.timeScale==0)
            {
                Time.timeScale = 1;
            }
            else if(Time.timeScale==1)
            {
                Time.timeScale = 0;
            }

        }
        // Holding V, B or N suspends mouse selection, right-click orders and the Shift path
        // bookkeeping below.
        if (!Input.GetKey(KeyCode.V)&&!Input.GetKey(KeyCode.B) && !Input.GetKey(KeyCode.N))
        {
            // The press is stored for both buttons so the right-button handler can check that the
            // cursor barely moved before issuing an order.
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
            {
                x = Input.mousePosition.x;
                y = Input.mousePosition.y;
                // startPosition holds the same point for drawing the rectangle; x and y serve the
                // release tests.
                startPosition = Input.mousePosition; 
            }

            else if (Input.GetMouseButtonUp(0) && !DragUnityMouse)
            {
                // A plain release starts a fresh selection; Shift keeps the existing one and adds
                // to it, Ctrl keeps it for toggling. Only active entries of SaveGameObject are
                // cleared here, so an inactive object stays listed in UseSaveGameObject.
                if(!Input.GetKey(KeyCode.LeftShift)&&!Input.GetKey(KeyCode.LeftControl))
                {
                    foreach (GameObject i in SaveGameObject)
                    {
                        if (i != null && i.activeSelf == true)
                        {
                            i.GetComponent<Reflect_Camera>().self = false;
                            i.GetComponent<Reflect_Camera>().round.SetActive(false);
                            UseSaveGameObject.Remove(i);
                        }
                    }
                }
                // A drag counts as a box only when it exceeds 10 pixels on both axes; a 200 by 5
                // pixel drag falls through to the single-click raycast below.
                if (Mathf.Abs(Input.mousePosition.x - x) > 10 && Mathf.Abs(Input.mousePosition.y - y) > 10)
                {
                    if (Input.GetKey(KeyCode.LeftControl) == false)
                    {
                        foreach (GameObject i in SaveGameObject)
                        {
                            if (i != null && i.activeSelf == true)
                            {

                                // The four nested tests skip objects whose screen point lies past
                                // both corners on either axis, which leaves those inside the
                                // rectangle, edges included, whichever way the drag went. Example:
                                // press at (300,250), release at (100,100); an object at (200,150)
                                // passes every test and is selected, while one at (350,150) is
                                // right of both x values and is skipped.
                                if (Camera.main.WorldToScreenPoint(i.transform.position).x > x && Camera.main.WorldToScreenPoint(i.transform.position).x > Input.mousePosition.x)
                                {
                                    {
                                    }
                                }
                                else
                                {
                                    if (Camera.main.WorldToScreenPoint(i.transform.position).x < x && Camera.main.WorldToScreenPoint(i.transform.position).x < Input.mousePosition.x)
                                    {

                                    }
                                    else
                                    {
                                        if (Camera.main.WorldToScreenPoint(i.transform.position).y > y && Camera.main.WorldToScreenPoint(i.transform.position).y > Input.mousePosition.y)
                                        {

                                        }
                                        else
                                        {
                                            if (Camera.main.WorldToScreenPoint(i.transform.position).y < y && Camera.main.WorldToScreenPoint(i.transform.position).y < Input.mousePosition.y)
                                            {

                                            }
                                            else
                                            {
                                                {

                                                    // Without Ctrl, units already selected under Shift
                                                    // stay in UseSaveGameObject once.
                                                    i.GetComponent<Reflect_Camera>().self = true;

                                                    i.GetComponent<Reflect_Camera>().round.SetActive(true);
                                                    if (!UseSaveGameObject.Contains(i))
                                                    {
                                                        UseSaveGameObject.Add(i);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With Ctrl held, each active candidate inside the box flips: unselected
                        // ones are marked and appended, selected ones unmarked and removed, using
                        // the same containment tests as above.
                        foreach (GameObject i in SaveGameObject)
                        {
                            if (i != null && i.activeSelf == true)
                            {

                                if (Camera.main.WorldToScreenPoint(i.transform.position).x > x && Camera.main.WorldToScreenPoint(i.transform.position).x > Input.mousePosition.x)
                                {
                                    {
                                    }
                                }
                                else
                                {
                                    if (Camera.main.WorldToScreenPoint(i.transform.position).x < x && Camera.main.WorldToScreenPoint(i.transform.position).x < Input.mousePosition.x)
                                    {

                                    }
                                    else
                                    {
                                        if (Camera.main.WorldToScreenPoint(i.transform.position).y > y && Camera.main.WorldToScreenPoint(i.transform.position).y > Input.mousePosition.y)
                                        {

                                        }
                                        else
                                        {
                                            if (Camera.main.WorldToScreenPoint(i.transform.position).y < y && Camera.main.WorldToScreenPoint(i.transform.position).y < Input.mousePosition.y)
                                            {

                                            }
                                            else
                                            {
                                                if (i.GetComponent<Reflect_Camera>().self == false)
                                                {

                                                    i.GetComponent<Reflect_Camera>().self = true;

                                                    i.GetComponent<Reflect_Camera>().round.SetActive(true);
                                                    UseSaveGameObject.Add(i);
                                                }
                                                else
                                                {

                                                    i.GetComponent<Reflect_Camera>().self = false;

                                                    i.GetComponent<Reflect_Camera>().round.SetActive(false);
                                                    UseSaveGameObject.Remove(i);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
               
                }
                else
                {
                    // Short release: select whatever the cursor points at if it is on layer 20 or
                    // 24. The raycast uses the main camera's culling mask as its layer mask and
                    // reaches 1000 units.
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit, 1000, Camera.main.cullingMask))
                    {
                        if (hit.collider.gameObject.layer == 20||hit.collider.gameObject.layer==24)
                        {
                            // Ctrl toggles a selected unit off; otherwise it is added once.
                            bool on = !(Input.GetKey(KeyCode.LeftControl) && UseSaveGameObject.Contains(hit.collider.gameObject));
                            // Example: Ctrl-clicking an already selected unit gives on false, so
                            // it is removed and unmarked; clicking it without Ctrl removes it and
                            // appends it again, moving it to the end of the list.
                            UseSaveGameObject.Remove(hit.collider.gameObject);
                            if (on)
                            {
                                UseSaveGameObject.Add(hit.collider.gameObject);
                            }
                            hit.collider.gameObject.GetComponent<Reflect_Camera>().self = on;
                            hit.collider.gameObject.GetComponent<Reflect_Camera>().round.SetActive(on);
                        }
                    }
                }
                
                
            }
            else if (Input.GetMouseButtonUp(1) && DragUnityMouse == false && Mathf.Abs(Input.mousePosition.x - x) < 10 && Mathf.Abs(Input.mousePosition.y - y) < 10)
            {
                // Right-button orders count only when the release lands within 10 pixels of the
                // press on both axes, so a right drag issues nothing.
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit, 1000, Camera.main.cullingMask))
                {
                    // Shift appends a waypoint for each selected layer 20 object instead of
                    // replacing its target; layer 24 objects are skipped entirely.
                    if(Input.GetKey(KeyCode.LeftShift))
                    {
                        foreach (GameObject i in UseSaveGameObject)
                        {
                            if (i != null && i.layer!=24)
                            {
                                // newShiftPath is set on the Shift key-down, so the first waypoint click
                                // resets the path counters of every selected unit; it is cleared
                                // after the loop.
                                if(newShiftPath==true)
                                {
                                    i.GetComponent<Move_All>().recordPoint = 0;
                                    i.GetComponent<Move_All>().recordRunPoint = 0;
                                }
                                // Only a hit whose collider is named Plane or Terrain adds a
                                // point, raised 0.5 units. Example after a Shift press: the first
                                // click stores p1 in path[0], record and recordPoint become 1, and
                                // target is path[0]; a second click stores p2 in path[1], record
                                // becomes 2, and target is reassigned from path[recordRunPoint].
                                if ((hit.collider.name == "Plane" || hit.collider.name == "Terrain")&&i.gameObject.layer==20)
                                {
                                    
                                        i.GetComponent<Move_All>().path[i.GetComponent<Move_All>().record] = hit.point + new Vector3(0, 0.5f, 0);
                                        i.GetComponent<Move_All>().record = i.GetComponent<Move_All>().record + 1;
                                    i.GetComponent<Move_All>().recordPoint = i.GetComponent<Move_All>().record;
                                    i.GetComponent<Move_All>().target = i.GetComponent<Move_All>().path[i.GetComponent<Move_All>().recordRunPoint];
                                }
                              
                               
                                 
                                 
                                
                                // isPath is set for every non-24 selection, even when the click
                                // missed the ground and no point was added.
                                i.GetComponent<Move_All>().isPath = true;
                           
                            }

                        }
                        // Cleared only after all units are processed, so one click resets every
                        // unit's counters rather than just the first one's.
                        newShiftPath = false;
                    } 
                    else
                    {
                        // Without Shift, a ground click sets a single destination, a hit on a
                        // layer 20 or 24 object sets Move_All.Emery and Mode 1, and path following
                        // is then switched off.
                        foreach (GameObject i in UseSaveGameObject)
                        {
                            if (i != null)
                            {                     
                                    if (hit.collider.name=="Plane" || hit.collider.name=="Terrain")
                                    {

                                    if (i.gameObject.layer == 24)
                                    {
                                        // Layer 24 objects take the point through Home_Produce,
                                        // which sends each unit it spawns toward it.
                                        i.GetComponent<Home_Produce>().attackPosition = hit.point + new Vector3(0, 0.5f, 0);
                                    }
                                    else if(i.gameObject.layer==20)
                                    {
                                        i.GetComponent<Move_All>().target = hit.point + new Vector3(0, 0.5f, 0);
                                    }
                                }
                                    else
                                    {
                                        // A hit on neither the ground nor a layer 20 or 24 object
                                        // changes no target, though the path reset below still
                                        // runs.
                                        if ((hit.collider.gameObject.layer == 20||hit.collider.gameObject.layer==24) && i.gameObject.layer != 24)
                                        {
                                            // Selected bases have no Move_All and are skipped.
                                            i.GetComponent<Move_All>().Emery = hit.collider.gameObject;
                                            i.GetComponent<Reflect_Camera>().Mode = 1;
                                        }
                                    }
                                // Every plain right click cancels Shift paths on selected non-24
                                // objects, including ones that just got a new target.
                                if(i.gameObject.layer!=24)
                                {
                                    i.GetComponent<Move_All>().isPath = false;
                                    i.GetComponent<Move_All>().recordPoint = 0;
                                    i.GetComponent<Move_All>().recordRunPoint = 0;
                                }
                                
                            }
                        }

                    }

                }
            }

            // Shift edges are tracked here: pressing marks the next waypoint click as a new path,
            // and releasing rewinds record so the next path writes from path[0].
            if (Input.GetKeyDown(KeyCode.LeftShift))
            {
                newShiftPath = true;
            }
            else if (Input.GetKeyUp(KeyCode.LeftShift))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null && i.layer != 24)
                    {
                        i.GetComponent<Move_All>().record = 0;
                    }
                }
            }
        }

        // Group saving sits outside the V, B and N check, so it also works while those keys are
        // held; each group is cleared first so it mirrors the selection exactly, null entries
        // included.
        if (Input.GetKey(KeyCode.LeftControl))
        {
            if (Input.GetKeyDown(KeyCode.Alpha0))
            {
                SaveGameObject0.Clear();
                foreach (GameObject i in UseSaveGameObject)
                {

                    SaveGameObject0.Add(i);
                }
            }
          else  if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                SaveGameObject1.Clear();
                foreach (GameObject i in UseSaveGameObject)
                {
                    SaveGameObject1.Add(i);
                }
            }
          else  if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                SaveGameObject2.Clear();
                foreach (GameObject i in UseSaveGameObject)
                {
                    SaveGameObject2.Add(i);
                }
            }
          else  if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                SaveGameObject3.Clear();
                foreach (GameObject i in UseSaveGameObject)
                {
                    SaveGameObject3.Add(i);
                }
            }
          else  if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                SaveGameObject4.Clear();
                foreach (GameObject i in UseSaveGameObject)
                {
                    SaveGameObject4.Add(i);
                }
            }
          else  if (Input.GetKeyDown(KeyCode.Alpha5))
            {
                SaveGameObject5.Clear();
                foreach (GameObject i in UseSaveGameObject)
                {
                    SaveGameObject5.Add(i);
                }
            }
           else if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                SaveGameObject6.Clear();
                foreach (GameObject i in UseSaveGameObject)
                {
                    SaveGameObject6.Add(i);
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha7))
            {
                SaveGameObject7.Clear();
                foreach (GameObject i in UseSaveGameObject)
                {
                    SaveGameObject7.Add(i);
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha8))
            {
                SaveGameObject8.Clear();
                foreach (GameObject i in UseSaveGameObject)
                {
                    SaveGameObject8.Add(i);
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha9))
            {
                SaveGameObject9.Clear();
                foreach (GameObject i in UseSaveGameObject)
                {
                    SaveGameObject9.Add(i);
                }
            }
        }
        // Recall needs every listed modifier up, so it never fires together with a Ctrl save. It
        // unmarks the current selection, replaces it with the group's list, and UseTeam then marks
        // the active members; recalling an empty group leaves nothing selected.
        if (!Input.GetKey(KeyCode.V) && !Input.GetKey(KeyCode.B) && !Input.GetKey(KeyCode.N) && !Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.LeftAlt) && !Input.GetKey(KeyCode.LeftShift))
        {
            if (Input.GetKeyDown(KeyCode.Alpha0))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null && i.activeSelf == true)
                    {
                        i.GetComponent<Reflect_Camera>().self = false;
                        i.GetComponent<Reflect_Camera>().round.SetActive(false);
                    }
                }
                UseSaveGameObject.Clear();
                foreach(GameObject i in SaveGameObject0)
                {
                    UseSaveGameObject.Add(i);
                }
              UseTeam();
            }
          else  if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null && i.activeSelf == true)
                    {
                        i.GetComponent<Reflect_Camera>().self = false;
                        i.GetComponent<Reflect_Camera>().round.SetActive(false);
                    }
                }
                UseSaveGameObject.Clear();
                foreach (GameObject i in SaveGameObject1)
                {
                    UseSaveGameObject.Add(i);
                }
                UseTeam();
            }
          else  if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null && i.activeSelf == true)
                    {
                        i.GetComponent<Reflect_Camera>().self = false;
                        i.GetComponent<Reflect_Camera>().round.SetActive(false);
                    }
                }
                UseSaveGameObject.Clear();
                foreach (GameObject i in SaveGameObject2)
                {
                    UseSaveGameObject.Add(i);
                }
                UseTeam();
            }
          else  if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null && i.activeSelf == true)
                    {
                        i.GetComponent<Reflect_Camera>().self = false;
                        i.GetComponent<Reflect_Camera>().round.SetActive(false);
                    }
                }
                UseSaveGameObject.Clear();
                foreach (GameObject i in SaveGameObject3)
                {
                    UseSaveGameObject.Add(i);
                }
                UseTeam();
            }
          else  if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null && i.activeSelf == true)
                    {
                        i.GetComponent<Reflect_Camera>().self = false;
                        i.GetComponent<Reflect_Camera>().round.SetActive(false);
                    }
                }
                UseSaveGameObject.Clear();
                foreach (GameObject i in SaveGameObject4)
                {
                    UseSaveGameObject.Add(i);
                }
                UseTeam();
            }
          else  if (Input.GetKeyDown(KeyCode.Alpha5))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null && i.activeSelf == true)
                    {
                        i.GetComponent<Reflect_Camera>().self = false;
                        i.GetComponent<Reflect_Camera>().round.SetActive(false);
                    }
                }
                UseSaveGameObject.Clear();
                foreach (GameObject i in SaveGameObject5)
                {
                    UseSaveGameObject.Add(i);
                }
                UseTeam();
            }
           else if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null && i.activeSelf == true)
                    {
                        i.GetComponent<Reflect_Camera>().self = false;
                        i.GetComponent<Reflect_Camera>().round.SetActive(false);
                    }
                }
                UseSaveGameObject.Clear();
                foreach (GameObject i in SaveGameObject6)
                {
                    UseSaveGameObject.Add(i);
                }
                UseTeam();
            }
            else if (Input.GetKeyDown(KeyCode.Alpha7))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null && i.activeSelf == true)
                    {
                        i.GetComponent<Reflect_Camera>().self = false;
                        i.GetComponent<Reflect_Camera>().round.SetActive(false);
                    }
                }
                UseSaveGameObject.Clear();
                foreach (GameObject i in SaveGameObject7)
                {
                    UseSaveGameObject.Add(i);
                }
                UseTeam();
            }
            else if (Input.GetKeyDown(KeyCode.Alpha8))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null&&i.activeSelf==true)
                    {
                        i.GetComponent<Reflect_Camera>().self = false;
                        i.GetComponent<Reflect_Camera>().round.SetActive(false);
                    }
                }
                UseSaveGameObject.Clear();
                foreach (GameObject i in SaveGameObject8)
                {
                    UseSaveGameObject.Add(i);
                }
                UseTeam();
            }
            else if (Input.GetKeyDown(KeyCode.Alpha9))
            {
                foreach (GameObject i in UseSaveGameObject)
                {
                    if (i != null && i.activeSelf == true)
                    {
                        i.GetComponent<Reflect_Camera>().self = false;
                        i.GetComponent<Reflect_Camera>().round.SetActive(false);
                    }
                }
                UseSaveGameObject.Clear();
                foreach (GameObject i in SaveGameObject9)
                {
                    UseSaveGameObject.Add(i);
                }
                UseTeam();
            }
        }

        // Right-side modifier keys set Mode for the whole selection and move the dropdown to
        // match: RightAlt gives 0, RightControl 1, RightShift 2. Assigning Dropdown.value also
        // raises its onValueChanged event when the value changes.
        if (Input.GetKeyDown(KeyCode.RightAlt))
        {
               UI.GetComponent<Dropdown>().value = 0;
            // The list is reached through the main camera's FrameSelection, which is this
            // component when the script sits on the main camera.
            foreach (GameObject i in Camera.main.GetComponent<FrameSelection>().UseSaveGameObject)
            {
                if (i != null)
                    i.GetComponent<Reflect_Camera>().Mode = 0;
                
            }
        }
        else if (Input.GetKeyDown(KeyCode.RightControl))
        {
            UI.GetComponent<Dropdown>().value = 1;
            foreach (GameObject i in Camera.main.GetComponent<FrameSelection>().         UseSaveGameObject)
            {
                if (i != null)
                   i.GetComponent<Reflect_Camera>().Mode = 1;
                
            }
        }
        else if (Input.GetKeyDown(KeyCode.RightShift))
        {
            UI.GetComponent<Dropdown>().value = 2;
            foreach (GameObject i in Camera.main.GetComponent<FrameSelection>().UseSaveGameObject)
            {
                
                    // Failures from null entries or a missing Reflect_Camera are swallowed per
                    // entry rather than skipped by a null test, so the loop still reaches the
                    // rest.
                    try
                {
                    i.GetComponent<Reflect_Camera>().Mode = 2;
                }
                catch
                {
                }
                
            }
        }
    }

    /// <summary>
    /// Runs after the camera renders, drawing the drag rectangle over the frame while the left
    /// button is held; it draws for any movement, even one under the 10-pixel box threshold. Unity
    /// calls this only on a component attached to a camera.
    /// </summary>
    void OnPostRender()
    {
        if (!Input.GetKey(KeyCode.V) && !Input.GetKey(KeyCode.B) && !Input.GetKey(KeyCode.N))
        {
            if (Input.GetMouseButton(0) && DragUnityMouse == false)
            {
                endPosition = Input.mousePosition;
                GL.PushMatrix();
                rectMat.SetPass(0);
                // LoadPixelMatrix maps vertices to screen pixels with the origin at the bottom
                // left, the same space as Input.mousePosition, so the stored mouse points are used
                // directly.
                GL.LoadPixelMatrix();
                GL.Begin(GL.QUADS);
                // Fill colour shows which release rule applies: green for Ctrl toggling, blue for
                // Shift adding, cyan for a fresh selection, all at 10 percent opacity.
                if (Input.GetKey(KeyCode.LeftControl))
                {
                    GL.Color(new Color(0f, 1f, 0f, 0.1f));
                }
                else if (Input.GetKey(KeyCode.LeftShift))
                {
                    GL.Color(new Color(0f, 0f, 1f, 0.1f));
                }
                else
                {
                    GL.Color(new Color(0f, 1f, 1f, 0.1f));
                }
                GL.Vertex3(startPosition.x, startPosition.y, 0);
                GL.Vertex3(endPosition.x, startPosition.y, 0);
                GL.Vertex3(endPosition.x, endPosition.y, 0);
                GL.Vertex3(startPosition.x, endPosition.y, 0);
                GL.End();
                GL.PopMatrix();
            }
        }

    }
    
    /// <summary>
    /// Corners of the drag rectangle in screen pixels; startPosition is written at mouse-down in
    /// Update, endPosition on each post-render.
    /// </summary>
    Vector2 startPosition = Vector2.zero;
    Vector2 endPosition = Vector2.zero; 
	
	void OnGUI()
	{
        // Labels the collider under the cursor with its name. OnGUI can run several times per
        // frame, so this raycast repeats for each GUI event.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 1000, Camera.main.cullingMask))
        {
          
                Vector2 v = Camera.main.WorldToScreenPoint(hit.point);
                // GUI space counts y from the top, so Screen.height minus v.y flips the projected
                // point; the label sits 40 pixels right of and below the hit.
                GUI.Label(new Rect(v.x + 40, Screen.height - v.y+40, 100, 100), hit.collider.name, style);
               
            

        }
	}

    /// <summary>
    /// Marks the active, non-null members of UseSaveGameObject as selected. It only turns markers
    /// on, so callers unmark the previous selection first.
    /// </summary>
    private void UseTeam()
    {
        foreach (GameObject i in UseSaveGameObject)
        {
            if (i != null&&i.activeSelf==true)
            {
                {
                 i.GetComponent<Reflect_Camera>().self = true;
           
                 i.GetComponent<Reflect_Camera>().round.SetActive(true);
                }
            }
        }
    }
}
