using UnityEngine;

public class 鼠标触碰 : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }
    private void OnMouseOver()
    {
        // Spins at 45 degrees per second while the cursor stays over the object, scaled by frame
        // time.
        transform.Rotate(Vector3.up, 45*Time.deltaTime, Space.Self);
    }

}
