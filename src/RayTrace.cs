/*
 * Casts a ray forward from this object each frame. Only when the object hit changes does it send
 * OnCancleSelect to the old object and OnSelect to the new one. MagicAlpha reads and writes the
 * alpha of the renderer's material colour.
 */
using UnityEngine;

public class RayTrace : MonoBehaviour
{
    GameObject selected;

    public float MagicAlpha
    {
        get { return GetComponent<Renderer>().material.color.a; }
        set
        {
            Color c = GetComponent<Renderer>().material.color;
            c.a = value;
            GetComponent<Renderer>().material.color = c;
        }
    }

    void Update()
    {
        RaycastHit hit;
        GameObject now = Physics.Raycast(transform.position, transform.forward, out hit) ? hit.collider.gameObject : null;
        if (now == selected) return;
        if (selected != null) selected.SendMessage("OnCancleSelect", SendMessageOptions.DontRequireReceiver);
        selected = now;
        if (selected != null) selected.SendMessage("OnSelect", SendMessageOptions.DontRequireReceiver);
    }
}
