/*
 * Casts a ray forward each frame, up to 1000 units, against mask. On a hit it destroys the object,
 * shows FXef at the hit point and stretches Line's y scale to the hit distance. With no hit it
 * sets the scale to 500 and hides FXef.
 */
using UnityEngine;

public class XLine : MonoBehaviour
{
    public GameObject Line;
    public GameObject FXef;
    public LayerMask mask;
    // Update is called once per frame
    void Update()
    {
        Vector3 scale=new Vector3();
        scale.x = 0.5f;
        scale.z = 0.5f;

        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, 1000, mask))
        {
            Destroy(hit.collider.gameObject);
            scale.y = hit.distance;
            FXef.transform.position = hit.point;
            FXef.SetActive(true);
            Debug.DrawLine(transform.position, hit.point);
        }
        else
        {
            scale.y = 500;
            FXef.SetActive(false);
        }
            
        Line.transform.localScale = scale;
    }
}
