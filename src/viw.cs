/*
 * Applies mouse camera controls each frame in LateUpdate. Middle-drag pans along the object's own
 * right and up directions, the scroll wheel steps the main camera's field of view and orthographic
 * size, and right-drag turns the view. Zoom always acts on Camera.main, whichever object holds
 * this script.
 */
using UnityEngine;

public class viw : MonoBehaviour
{
    public float big;
    public float small;
    public float HorizontalSpeed = 0.5f;
    //垂直方向旋转速度
    public float VerticalSpeed = 0.5f;
    public Space rotateSpace = Space.World;

    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;    //锁定帧率
    }

    /// <summary>
    /// Runs once a frame, so zoom, pan and turn are applied once per frame.
    /// </summary>
    void LateUpdate()
    {


        if (Input.GetMouseButton(2))
        {
            // Scaling by Time.timeScale stops panning while the game is paused at time scale zero.
            transform.position = transform.position - transform.right * Input.GetAxisRaw("Mouse X") * Time.timeScale / 6
            - transform.up * Input.GetAxisRaw("Mouse Y") * Time.timeScale / 6;
        }

        if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            // Each limit is tested before the step, so a value can pass it by one step. For
            // example, a field of view of 100 becomes 102, and the orthographic size can exceed
            // big by 0.5.
            if (Camera.main.fieldOfView <= 100)
                Camera.main.fieldOfView += 2;
            if (Camera.main.orthographicSize <= big)
                Camera.main.orthographicSize += 0.5f;
        }
        if (Input.GetAxis("Mouse ScrollWheel") > 0)
        {
            if (Camera.main.fieldOfView > 2)
                Camera.main.fieldOfView -= 2;
            if (Camera.main.orthographicSize > small)
                Camera.main.orthographicSize -= 0.5f;
        }
        if (Input.GetMouseButton(1))
        {
            //根据鼠标移动的快慢(增量)计算水平方向和垂直方向上的旋转角度
            float rotationX = HorizontalSpeed * Input.GetAxis("Mouse X");
            float rotationY = -VerticalSpeed * Input.GetAxis("Mouse Y");
            //下面两行代码按相互垂直的两个轴分解鼠标的移动
            transform.Rotate(rotationY, 0, 0, Space.Self);    //上下(沿x轴)
            transform.Rotate(0, rotationX, 0, rotateSpace);    //左右
        }
    }
}
