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
        GameObject sphere=GameObject.CreatePrimitive(PrimitiveType.Sphere);
        sphere.GetComponent<Renderer>().material.color = Color.red;
        sphere.tag = "player";
        
        // The sphere spawns one unit along z from this building.
        sphere.GetComponent<Transform>().position = gameObject.GetComponent<Transform>().position+(new Vector3(0,0,1));
        // Attaches houseman to the sphere just made.
        sphere.AddComponent<houseman>();
    }
}
