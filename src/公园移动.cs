using UnityEngine;

public class 公园移动 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Moves forward at 3 units per second while the up arrow is held.
            transform.position += transform.forward * Time.deltaTime * 3;
        }
        
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // The left and right arrows turn the object at 90 degrees per second around its own y
            // axis.
            transform.Rotate(0, -90 * Time.deltaTime, 0, Space.Self);
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Rotate(0, 90 * Time.deltaTime, 0, Space.Self);
        }
    }
}
