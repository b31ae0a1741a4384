using UnityEngine;

public class house : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnMouseUp()
    {
        // Every click creates a new red sphere tagged "player".
        GameObject p=GameObject.CreatePrimitive(PrimitiveType.Sphere);
        p.GetComponent<Renderer>().material.color = Color.red;
        p.tag = "player";
        
        // The sphere spawns one unit along z from this building.
        p.GetComponent<Transform>().position = gameObject.GetComponent<Transform>().position+(new Vector3(0,0,1));
        // Attaches houseman to the sphere just made.
        p.AddComponent<houseman>();
    }
}
