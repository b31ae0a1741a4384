using UnityEngine;

public class CylinderRotation : MonoBehaviour
{
    public float rotatespeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins about local Y at rotatespeed degrees per second, independent of frame rate.
        transform.Rotate(0, rotatespeed * Time.deltaTime, 0);
    }
}
