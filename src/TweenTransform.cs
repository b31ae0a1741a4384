using UnityEngine;

public class TweenTransform : MonoBehaviour
{
    public float RotateSpeed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins in place about the world up axis at RotateSpeed degrees per second.
        transform.RotateAround(transform.position, Vector3.up, RotateSpeed * Time.deltaTime);
    }
}
