using UnityEngine;

/// <summary>
/// Polls the up-arrow key every frame and keeps no state.
/// </summary>
public class control : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        Input.GetKey(KeyCode.UpArrow);

           
    }
}
