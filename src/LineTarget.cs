using UnityEngine;

/// <summary>
/// Empty component with no fields or per-frame work.
/// </summary>
public class LineTarget : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}

    // Update is called once per frame
    void Update()
    {
    }
}
