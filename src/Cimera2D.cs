/*
 * Mouse camera rig: middle drag pans, the wheel zooms by changing the rig's scale together with
 * the main camera's orthographic size, and right drag pitches and yaws. Start caps the frame rate
 * at 120.
 */
using UnityEngine;

public class Cimera2D : MonoBehaviour {
	
	//用于控制移动的速度
	public float a;
	 
	//控制视角旋转的速度
	public float HorizontalSpeed  = 2.0F;
	public float VerticalSpeed = 2.0F;
	public Space rotateSpace=Space.World;//控制旋转的轴心
	private Vector3 p0;
	private Vector3 p01;
	private Vector3 p03;
	void Start()
	{
		//帧率
		Application.targetFrameRate=120;
	}
	// Update is called once per frame
	void Update () {
		{
			if (Input.GetMouseButton(2))//中间按下
			{
				// Pan distance scales with localScale.x, so the view moves further per mouse unit
				// when zoomed out.
				transform.position -= transform.right * Input.GetAxisRaw("Mouse X")*transform.localScale.x*a+transform.forward*Input.GetAxisRaw("Mouse Y") * transform.localScale.x * a;
			}
			if (Input.GetAxis("Mouse ScrollWheel") < 0)//滚轮向下
			{
				transform.localScale += new Vector3(0.3f, 0.3f, 0.3f);
				Camera.main.orthographicSize += 2;
			}
			if (Input.GetAxis("Mouse ScrollWheel") > 0)//滚轮向上
			{
				// Zooming in stops near a scale of 2 and a size of 6: from size 10 the wheel gives
				// 8, then 6, then nothing.
				if (transform.localScale.x > 2)
				{
					transform.localScale -= new Vector3(0.3f, 0.3f, 0.3f);
				}
				if (Camera.main.orthographicSize > 6)
				{
					Camera.main.orthographicSize -= 2;
				}
			}
			if (Input.GetMouseButton(1))//右键按下
			{
				//得到鼠标移动对应的移动速度
				float rotateX = HorizontalSpeed * Input.GetAxis("Mouse X");
				float rotateY = -VerticalSpeed * Input.GetAxis("Mouse Y");//因为鼠标向上一般是正数，照此设置的话，移动镜头和旋转对象都会向下
				transform.Rotate(rotateY, 0, 0, Space.Self);
				//先是以xz轴组成的平面作为参考系进行旋转         
				transform.Rotate(0, rotateX, 0, rotateSpace);
				//接下来以Y轴作为参考系进行旋转--鼠标左右移动      
			}
		}
	}
}
