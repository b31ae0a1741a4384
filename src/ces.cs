/*
 * While the right mouse button is held, this turns the object by mouse movement in each
 * LateUpdate: pitch around its own X axis, and yaw around Y in rotateSpace.
 */
using UnityEngine;

public class ces : MonoBehaviour {
    public float HorizontalSpeed = 2.0F;
    public float VerticalSpeed = 2.0F;
    public Space rotateSpace;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void LateUpdate()
    {
        if (Input.GetMouseButton(1))
        {
            //控制摄像机的旋转  
            float h = HorizontalSpeed * Input.GetAxis("Mouse X");
            // Negated so that moving the mouse up pitches upward.
            float v = -VerticalSpeed * Input.GetAxis("Mouse Y");
            transform.Rotate(v, 0, 0, Space.Self);
            transform.Rotate(0, h, 0, rotateSpace);
        }
    }
}
