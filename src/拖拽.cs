/*
 * Lets the mouse drag this object. On release it snaps the object to the nearest lattice point and
 * copies that point to the SAVE object. Mouse down levels the Cube object to its yaw and stores
 * the grab offset, which dragging adds back.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class 拖拽 : MonoBehaviour {
	//是否可以拖拽标记
	private bool isMouseDrag;
    public Vector3 screenPosition;
    public Vector3 yuan;
    public float x;
    public float y;
    public float z;

    void Start () {
		//初始设为false
		isMouseDrag = false;
	}

    //当鼠标点击物体的时候
	void OnMouseDown () {
        GameObject.Find("Cube").GetComponent<Transform>().localEulerAngles=new Vector3(0,GameObject.Find("Cube").GetComponent<Transform>().localEulerAngles.y,0);
        yuan=transform.position-Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0));
		isMouseDrag = true;
    }

    //当鼠标拖动物体的时候
	void OnMouseDrag () {
		if(isMouseDrag) {
            //将鼠标当前位置转为世界坐标
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y -0,0 ));//如果拖拽的物体有「陷下去」的情况, 把0 改为要增加的高度偏移即可,下同,到此位置大功告成.
            transform.position += yuan;
        }
    }

    //鼠标抬起物体的时候
	void OnMouseUp () {
		//将拖拽标记设为false
		isMouseDrag = false;
        // Solves position = x(1,0,0) + y(0.5,0.816,0.289) + z(0.5,0,0.866) + (0,0.816,0) one axis
        // at a time: (1.2,1.7,0.1) gives y=1, z=0 and x=1, and snaps to (1.5,1.632,0.289).
        y = Mathf.Round(transform.position.y / 0.816f - 1);
        z = Mathf.Round((transform.position.z - y * 0.289f) / 0.866f);
        x = Mathf.Round((transform.position.x - 0.5f * y - 0.5f * z) / 1.0f);
        transform.position = x * new Vector3(1, 0, 0) + y * new Vector3(0.5f, 0.816f, 0.289f) + z * new Vector3(0.5f, 0, 0.866f)+new Vector3(0,0.816f,0);
        GameObject.Find("SAVE").GetComponent<Transform>().position=transform.position;
    }
 
}
