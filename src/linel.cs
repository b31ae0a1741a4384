using UnityEngine;

public class linel : MonoBehaviour
{
    LineRenderer lineRenderer;

    public Vector3 vector3;



    // Start is called before the first frame update
    void Start()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        lineRenderer.SetPosition(0, vector3);
        // The object named "abc" must exist, or this lookup fails each frame.
        lineRenderer.SetPosition(1, GameObject.Find("abc").GetComponent<Transform>().position);
    }
}
