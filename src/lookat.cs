/*
 * Turns this object each frame to face the target, except when both positions are the same.
 */
using UnityEngine;

public class lookat: MonoBehaviour {
 
     
    public GameObject target;

    void Start () {
        
    }
     
    void Update () {
  
        if(target.transform.position!=transform.position)
            transform.LookAt(target.transform.position);

    }
     
}
