/*
 * Turns left-mouse input into unit selection. A press records the start point; on release, units
 * in the fixed array are selected by drag box or by the single unit that was clicked. Each change
 * is pushed to the unit's Move_IFA_NRTT by setting self and then calling Control(). Without Left
 * Shift or Left Control the old selection is cleared first, so Shift adds and Control toggles.
 * While the button is held, OnPostRender draws the box in screen pixels from the same start point,
 * and Unity calls OnPostRender only when the script is on a camera's GameObject.
 */
using UnityEngine;

public class CubeChoose : MonoBehaviour
{
    /// <summary>
    /// The start point is kept as separate floats for the box test on release, while startPosition
    /// holds the same point for drawing.
    /// </summary>
    private float StartMouseLocationX = 0;//鼠标开始点击的屏幕位置
    private float StartMouseLocationY = 0;
    /// <summary>
    /// Every loop here indexes 0 to 11, so this needs at least 12 entries, each with a
    /// Move_IFA_NRTT.
    /// </summary>
    public GameObject[] use;
    /// <summary>
    /// Set by Move_IFA_NRTT.OnMouseDown when a unit's collider is pressed; it is consumed and
    /// cleared on a release that counts as a click.
    /// </summary>
    public GameObject choose;
    private Vector2 startPosition = Vector2.zero;
    private Vector2 endPosition = Vector2.zero;
    public Material rectMat;
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            StartMouseLocationX = Input.mousePosition.x;
            StartMouseLocationY = Input.mousePosition.y;
            startPosition = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A plain release first clears all 12 units, so the box or click below replaces the
            // selection; holding Shift or Control keeps the old one.
            if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.LeftControl))
            {
                for (int i = 0; i < 12; i++)
                {
                    use[i].GetComponent<Move_IFA_NRTT>().self = false;
                    use[i].GetComponent<Move_IFA_NRTT>().Control();
                }
            }
            // A drag needs both coordinates to change; a release that differs on only one axis, or
            // on none, is handled as a click.
            if (Input.mousePosition.x != StartMouseLocationX && Input.mousePosition.y != StartMouseLocationY)
            {
                if (Input.GetKey(KeyCode.LeftControl))
                {
                    for (int i = 0; i < 12; i++)
                    {
                        // A unit lies outside the box when its screen point is beyond both corners
                        // on one axis. Example: start (100,100), release (300,200), unit at
                        // (150,250): y is above both 100 and 200, so the unit is skipped.
                        if (Camera.main.WorldToScreenPoint(use[i].transform.position).x > StartMouseLocationX && Camera.main.WorldToScreenPoint(use[i].transform.position).x > Input.mousePosition.x) { }
                        else if (Camera.main.WorldToScreenPoint(use[i].transform.position).x < StartMouseLocationX && Camera.main.WorldToScreenPoint(use[i].transform.position).x < Input.mousePosition.x) { }
                        else if (Camera.main.WorldToScreenPoint(use[i].transform.position).y > StartMouseLocationY && Camera.main.WorldToScreenPoint(use[i].transform.position).y > Input.mousePosition.y) { }
                        else if (Camera.main.WorldToScreenPoint(use[i].transform.position).y < StartMouseLocationY && Camera.main.WorldToScreenPoint(use[i].transform.position).y < Input.mousePosition.y) { }
                        else
                        {
                            // With Control, each boxed unit is flipped: selected ones are dropped
                            // and the others are added.
                            if (!use[i].GetComponent<Move_IFA_NRTT>().self)
                            {
                                use[i].GetComponent<Move_IFA_NRTT>().self = true;
                                use[i].GetComponent<Move_IFA_NRTT>().Control();
                            }
                            else
                            {
                                use[i].GetComponent<Move_IFA_NRTT>().self = false;
                                use[i].GetComponent<Move_IFA_NRTT>().Control();
                            }
                        }
                    }
                }
                else
                {
                    // Without Control the same box test selects every unit inside; with Shift the
                    // earlier selection stays because nothing was cleared above.
                    for (int i = 0; i < 12; i++)
                    {
                        if (Camera.main.WorldToScreenPoint(use[i].transform.position).x > StartMouseLocationX && Camera.main.WorldToScreenPoint(use[i].transform.position).x > Input.mousePosition.x) { }
                        else if (Camera.main.WorldToScreenPoint(use[i].transform.position).x < StartMouseLocationX && Camera.main.WorldToScreenPoint(use[i].transform.position).x < Input.mousePosition.x) { }
                        else if (Camera.main.WorldToScreenPoint(use[i].transform.position).y > StartMouseLocationY && Camera.main.WorldToScreenPoint(use[i].transform.position).y > Input.mousePosition.y) { }
                        else if (Camera.main.WorldToScreenPoint(use[i].transform.position).y < StartMouseLocationY && Camera.main.WorldToScreenPoint(use[i].transform.position).y < Input.mousePosition.y) { }
                        else
                        {
                            use[i].GetComponent<Move_IFA_NRTT>().self = true;
                            use[i].GetComponent<Move_IFA_NRTT>().Control();
                        }
                    }
                }
            }
            else
            {
                // choose stays null when the press did not land on a unit, and then the click
                // selects nothing.
                if (choose != null)
                {
                    choose.GetComponent<Move_IFA_NRTT>().self = true;
                    choose.GetComponent<Move_IFA_NRTT>().Control();
                    choose = null;
                }
            }
        }
    }
    /// <summary>
    /// Runs after the camera renders; it reads the live mouse position each frame so the box
    /// follows the cursor until release.
    /// </summary>
    void OnPostRender()
    {
        if (Input.GetMouseButton(0))
        {
            endPosition = Input.mousePosition;
            GL.PushMatrix();
            rectMat.SetPass(0);
            // The pixel matrix lets mouse coordinates serve as vertices directly, with no
            // conversion.
            GL.LoadPixelMatrix();
            GL.Begin(GL.QUADS);
            // The colour shows the mode the release will use; Control wins when both keys are
            // held, matching the order of checks in Update.
            if (Input.GetKey(KeyCode.LeftControl))
            {
                GL.Color(new Color(0, 1, 0, 0.1f));
            }
            else if (Input.GetKey(KeyCode.LeftShift))
            {
                GL.Color(new Color(0, 0, 1, 0.1f));
            }
            else
            {
                GL.Color(new Color(0, 1, 1, 0.1f));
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
