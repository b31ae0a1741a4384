using UnityEngine;

public class Cimera_IFA_ALL : MonoBehaviour
{
    /// <summary>
    /// Static flags shared by every instance and readable by other scripts without a reference;
    /// only 战略视角 starts true.
    /// </summary>
    public static bool 战略视角 = true;

    public static bool 切面;

    public static bool 三维;

    public static bool 主视角;

    public static bool 回合制;
    
    public float moveSpeed = 0.3f;
    #region 镜头旋转
    public float HorizontalSpeed;

    public float VerticalSpeed;

    public Space rotateSpace;

    float h = 0;
    float v = 0;

    #endregion

    public GameObject UnityMouse_X, UnityMouse_XY, UnityMouse_XZ, UnityMouse_Y, UnityMouse_Z, UnityMouse_ZY;

    public GameObject particle;

    float x=0;

    float z=0;



    #region 靠近镜头

    Vector2 mouse;

    public float speed = 20;

    float mouseAngle;
    #endregion

    public static bool MouseUp = true;

    public  GameObject ifa;
    bool canShowIfa = true;

    bool showIfa;

    private void Start()
    {
        Application.targetFrameRate = 120;
    }
    void Update()
    {
        #region 优先获取指令

        if (Input.GetKeyDown(KeyCode.I)&&canShowIfa)
        {
            showIfa = true;
            canShowIfa = false;
        }

        #endregion

        // showIfa is set and consumed in the same Update; in that frame the else chain skips the
        // Escape and P checks.
        if (showIfa)
        {
            showIfa = false;
            ifa.SetActive(true);
        }
        else
        if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }

            else

            if (Input.GetKeyDown(KeyCode.P))
            {
                ScreenCapture.CaptureScreenshot("截图.png");
                print("成功");
            }
            #region 移动镜头
            if (Input.GetMouseButton(2))
        {
            // Subtracting moves the rig against the drag, and multiplying by localScale.x pans
            // faster the further the view is zoomed out.
            transform.position -=transform.right * Input.GetAxisRaw("Mouse X")*transform.localScale.x*moveSpeed+ 
                transform.forward * Input.GetAxisRaw("Mouse Y") * transform.localScale.x * moveSpeed;
        }
        #endregion

        ///缩小镜头
        if (Input.GetAxis("Mouse ScrollWheel") < 0f)
        {
            // Each marker is divided by the old orthographic size and multiplied by the new one,
            // keeping its scale proportional to the view; from size 10 to 12 a scale of 5 becomes
            // 0.5, then 6.
            transform.localScale+=new Vector3(0.3f,0.3f,0.3f);
                UnityMouse_X.transform.localScale/= Camera.main.orthographicSize;
                UnityMouse_Y.transform.localScale/= Camera.main.orthographicSize;
                UnityMouse_Z.transform.localScale/= Camera.main.orthographicSize;
                UnityMouse_XY.transform.localScale/= Camera.main.orthographicSize;
                UnityMouse_XZ.transform.localScale/= Camera.main.orthographicSize;
                UnityMouse_ZY.transform.localScale/= Camera.main.orthographicSize;
                Camera.main.orthographicSize += 2;
                UnityMouse_X.transform.localScale *= Camera.main.orthographicSize;
                UnityMouse_Y.transform.localScale *= Camera.main.orthographicSize;
                UnityMouse_Z.transform.localScale *= Camera.main.orthographicSize;
                UnityMouse_XY.transform.localScale *= Camera.main.orthographicSize;
                UnityMouse_XZ.transform.localScale *= Camera.main.orthographicSize;
                UnityMouse_ZY.transform.localScale *= Camera.main.orthographicSize;
        }
        if (Input.GetAxis("Mouse ScrollWheel") > 0f)
        {
            // Shrinks only while x exceeds 1, so from 1.3 it ends near 1.0, while from 1.1 it ends
            // near 0.8.
            if (transform.localScale.x > 1)
            {
                transform.localScale -= new Vector3(0.3f, 0.3f, 0.3f);
            }
            // Zooming in is allowed only above size 4, so from 6 it stops at 4, while from 5 it
            // reaches 3.
            if (Camera.main.orthographicSize > 4)
            {
                UnityMouse_X.transform.localScale /= Camera.main.orthographicSize;
                UnityMouse_Y.transform.localScale /= Camera.main.orthographicSize;
                UnityMouse_Z.transform.localScale /= Camera.main.orthographicSize;
                UnityMouse_XY.transform.localScale /= Camera.main.orthographicSize;
                UnityMouse_XZ.transform.localScale /= Camera.main.orthographicSize;
                UnityMouse_ZY.transform.localScale /= Camera.main.orthographicSize;
                Camera.main.orthographicSize -= 2;
                UnityMouse_X.transform.localScale *= Camera.main.orthographicSize;
                UnityMouse_Y.transform.localScale *= Camera.main.orthographicSize;
                UnityMouse_Z.transform.localScale *= Camera.main.orthographicSize;
                UnityMouse_XY.transform.localScale *= Camera.main.orthographicSize;
                UnityMouse_XZ.transform.localScale *= Camera.main.orthographicSize;
                UnityMouse_ZY.transform.localScale *= Camera.main.orthographicSize;
            }


        }

        #region

        if (Input.GetMouseButton(1))
        {
            // Pitch turns around the rig's own x axis and yaw in rotateSpace; v is negated to
            // invert vertical mouse movement.
            h = HorizontalSpeed * Input.GetAxis("Mouse X");
            v = -VerticalSpeed * Input.GetAxis("Mouse Y");
            transform.Rotate(v, 0, 0, Space.Self);
            transform.Rotate(0, h, 0, rotateSpace);
        }

        #endregion

        {
            
            // Any press sets MouseUp false and any release sets it true, so releasing one of two
            // held buttons already re-enables edge scrolling.
            if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.GetMouseButtonDown(2))
            {
                    MouseUp = false;
            }
            else if(Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2))
            {
                    MouseUp = true;
            }


            {
                #region
                mouse = Input.mousePosition;
                // The angle from the screen's center, at any window size; combined with the
                // camera's yaw, 57.3 converts degrees to radians.
                mouseAngle = Mathf.Atan2(mouse.x - Screen.width / 2f, mouse.y - Screen.height / 2f);
                // Sine and cosine of the summed angle give a ground-plane unit vector toward the
                // cursor; with yaw 0 and the cursor right of center, mouseAngle is π/2, so x is 1
                // and z 0.
                x = Mathf.Sin(transform.rotation.eulerAngles.y / 57.3f + mouseAngle);
                z = Mathf.Cos(transform.rotation.eulerAngles.y / 57.3f + mouseAngle);

                // Scrolling runs when x or y is 0 or below, or within 3 pixels of the right or top
                // edge, e.g. x ≥ 1917 at width 1920.
                if (mouse.x > 0 && mouse.x < Screen.width-3 && mouse.y > 0 && mouse.y < Screen.height-3)
                {
                }
                else
                {

                    if (MouseUp)
                    {
                        print(MouseUp);
                        // Speed scales with orthographic size, so moving across the screen takes
                        // about the same time at every zoom; unscaled frame time keeps it steady at
                        // any frame rate and during pauses.
                        transform.position += new Vector3(x, 0, z) * speed * Time.unscaledDeltaTime / 50f * Camera.main.orthographicSize;
                    }




                }
                #endregion
            }
        }



    }

    private void OnGUI()
    {

    }
}
