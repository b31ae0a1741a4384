/*
 * Points the animator's look-at at the object named GO with weight 0.8 during each IK pass.
 */
using UnityEngine;

public class FoxAnim : MonoBehaviour
{
    public Animator anim;
    // Update is called once per frame
    void Update()
    {
        
    }
    void OnAnimatorIK(int layerIndex) {
        print(1);
        anim.SetLookAtPosition(GameObject.Find("GO").transform.position);
        anim.SetLookAtWeight(0.8f);
    }
}
