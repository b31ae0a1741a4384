/*
 * Moves target by mouse drags that start on this object, limited to the axis or plane chosen in
 * myDirection. OnMouseDown records the pointer and sets isDrag and FrameSelection.DragUnityMouse,
 * and OnMouseUp clears both. In each Update while dragging, the pointer's movement since the last
 * frame becomes a world offset at target's screen depth. Only the chosen components of that offset
 * are applied, and then the new pointer position is stored.
 */
using UnityEngine;

public class zuob : MonoBehaviour {
   
    
    public axisPostion myDirection;		//在Inspector面板中 添加
    public GameObject target;
    public bool isDrag;
    private Vector3 mousePos = new Vector3();//鼠标点击位置
    private Vector3 CurPosition = new Vector3();//当前移动的位置

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        // Both points are projected at target's screen depth, so their difference is the world
        // motion under the cursor at target's distance, and CurPosition is target's position plus
        // that motion. Example: a world move of (0.5, 0.2, 0) with x_dir shifts only x, by 0.5.
        if (isDrag == true)
        {
            //目标物体位置
            CurPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,
Camera.main.WorldToScreenPoint(target.transform.position).z))
              + target.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(mousePos.x, mousePos.y,
Camera.main.WorldToScreenPoint(target.transform.position).z));

            //判断轴向,进行移动
            switch (myDirection)
            {
                case axisPostion.x_dir:
                    target.transform.position = new Vector3(CurPosition.x, target.transform.position.y, target.transform.position.z);
                    break;
                case axisPostion.y_dir:
                    target.transform.position = new Vector3(target.transform.position.x, CurPosition.y, target.transform.position.z);
                    break;
                case axisPostion.z_dir:
                    target.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, CurPosition.z);
                    break;
                case axisPostion.xy_dir:
                    target.transform.position = new Vector3(CurPosition.x, CurPosition.y, target.transform.position.z);
                    break;
                case axisPostion.xz_dir:
                    target.transform.position = new Vector3(CurPosition.x, target.transform.position.y, CurPosition.z);
                    break;
                case axisPostion.yz_dir:
                    target.transform.position = new Vector3(target.transform.position.x, CurPosition.y, CurPosition.z);
                    break;
                // Any other value leaves target unmoved, but the pointer position is still
                // updated.
                default:
                    break;
            }
            //鼠标第一次按下后, 记录位置.
            mousePos = Input.mousePosition;

        }


    }
    void OnMouseDown()
    {
        FrameSelection.DragUnityMouse = true;

        isDrag = true;
        //第一次记录点击的地方.
        mousePos = Input.mousePosition;
    }
    void OnMouseDrag()
    {
        isDrag = true;

    }
    void OnMouseUp()
    {
        isDrag = false;
        FrameSelection.DragUnityMouse = false;




    }

}
