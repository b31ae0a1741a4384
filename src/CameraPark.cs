/*
 * While the right mouse button is held, turns the object by mouse movement: pitch around its own X
 * axis and yaw in rotateSpace.
 */
using UnityEngine;

public class CameraPark : MonoBehaviour {

    public float HorizontalSpeed;//水平运动速度
    public float VerticalSpeed;//垂直运动速度

    public Space rotateSpace;

    public float h;
    public float v;

    private void Start()
    {
        // Application.targetFrameRate is global, so another script that sets it later overrides
        // this value.
        Application.targetFrameRate = 120;
    }

    void Update()
    {
        if (Input.GetMouseButton(1))
        {
            h = HorizontalSpeed * Input.GetAxis("Mouse X");//获取鼠标横坐标位置的移动量

            v = -VerticalSpeed * Input.GetAxis("Mouse Y");//获取鼠标竖坐标位置的移动量

            transform.Rotate(v, 0, 0, Space.Self);
            transform.Rotate(0, h, 0, rotateSpace);
        }

    }
}
