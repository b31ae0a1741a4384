/*
 * keyuse is false while something overlaps this trigger and true after an exit; recondStage sets
 * it true again on each stage change.
 */
using UnityEngine;

public class moveOk : MonoBehaviour {
    public KeyCode key;
    public bool keyuse;
	void Start () {
		
	}
	
	void Update () {
		
	}
    private void OnTriggerEnter(Collider other)//碰撞箱
    {
        keyuse = false;
    }
    private void OnTriggerExit(Collider other)
    {
        keyuse = true;
    }
}
