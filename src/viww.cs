using UnityEngine;

public class viww : MonoBehaviour
{
    //水平方向旋转速度
    public float HorizontalSpeed = 0.5f;
    //垂直方向旋转速度
    public float VerticalSpeed = 0.5f;
    public Space rotateSpace = Space.World;
    /// <summary>
    /// A rotation-only control, with no pan or zoom. Runs once a frame.
    /// </summary>
    void LateUpdate()
    {
        

        if (Input.GetMouseButton(1))
        {
            //根据鼠标移动的快慢(增量)计算水平方向和垂直方向上的旋转角度
            float rotationX = HorizontalSpeed * Input.GetAxis("Mouse X");
            // The value is negated so that moving the mouse upward tilts the view up.
            float rotationY = -VerticalSpeed * Input.GetAxis("Mouse Y");
            //下面两行代码按相互垂直的两个轴分解鼠标的移动
            transform.Rotate(rotationY, 0, 0, Space.Self);    //上下(沿x轴)
            // Pitch is local while yaw is in rotateSpace; world space avoids accumulating roll.
            transform.Rotate(0, rotationX, 0, rotateSpace);    //左右

        }
    }
}
