/*
 * Drives this object's Animator from keyboard input, but only while the object named GO reports
 * this transform as the father of its withQuick component. Each frame it first stores GO's Euler y
 * angle in angley, then picks targets for the "Forward" and "Right" float parameters from the
 * arrow keys. Each parameter is moved only part of the way toward its target every frame, so
 * motion blends in and out instead of snapping. Separate key presses start attack, somersault and
 * jump states directly.
 */
using UnityEngine;

public class IFAMove : MonoBehaviour
{
    public Animator anim;
    public Vector3 posw, pose, posd, posx, posz, posa;
    public Vector3 pos;
    public float angley, v, vs, vx, vsx;
    public float speed;
    public KeyCode 方向1,方向2,方向3,方向4,方向5,方向6;
    AnimatorStateInfo animatorInfo;
    int counter;
    public float k;


    // Start is called before the first frame update
    void Start()
    {
        // Read once at startup from layer 0, so this snapshot is not refreshed as states change
        // later.
        animatorInfo = anim.GetCurrentAnimatorStateInfo(0);//获取动画状态
    }

    // Update is called once per frame
    [System.Obsolete]
    void Update()
    {
            angley = GameObject.Find("GO").GetComponent<Transform>().eulerAngles.y;//注意！要使用欧拉角的y轴角度

        // When another transform is the father, this block is skipped and both parameters hold
        // their last values instead of easing back to zero.
        if(GameObject.Find("GO").GetComponent<withQuick>().father==this.transform){
            // Up is checked before Left and Left before Right, so if several arrows are held only
            // the first one in that order counts.
            if (Input.GetKey(KeyCode.UpArrow))
            {
                if (Input.GetKey(KeyCode.LeftAlt))
                {
                    // Holding LeftAlt doubles the targets from 1 to 2. With t = 3 × deltaTime, a
                    // 60 fps frame gives t = 0.05, so Forward moves from 0 to 0.1 on the first
                    // frame.
                    anim.SetFloat("Forward", Mathf.Lerp(anim.GetFloat("Forward"), 2, 3 * Time.deltaTime));
                    anim.SetFloat("Right", Mathf.Lerp(anim.GetFloat("Right"), 0, 3 * Time.deltaTime));
                }
                else
                {
                    anim.SetFloat("Forward", Mathf.Lerp(anim.GetFloat("Forward"), 1, 3 * Time.deltaTime));
                    anim.SetFloat("Right", Mathf.Lerp(anim.GetFloat("Right"), 0, 3 * Time.deltaTime));
                }
            }
            else if (Input.GetKey(KeyCode.LeftArrow))
            {
                if (Input.GetKey(KeyCode.LeftAlt))
                {
                    anim.SetFloat("Forward", Mathf.Lerp(anim.GetFloat("Forward"), 2, 3 * Time.deltaTime));
                    anim.SetFloat("Right", Mathf.Lerp(anim.GetFloat("Right"), -2, 3 * Time.deltaTime));
                }
                else
                {
                    anim.SetFloat("Forward", Mathf.Lerp(anim.GetFloat("Forward"), 1, 3 * Time.deltaTime));
                    anim.SetFloat("Right", Mathf.Lerp(anim.GetFloat("Right"), -1, 3 * Time.deltaTime));
                }
            }
            else if (Input.GetKey(KeyCode.RightArrow))
            {
                if (Input.GetKey(KeyCode.LeftAlt))
                {
                    anim.SetFloat("Forward", Mathf.Lerp(anim.GetFloat("Forward"), 2, 3 * Time.deltaTime));
                    anim.SetFloat("Right", Mathf.Lerp(anim.GetFloat("Right"), 2, 3 * Time.deltaTime));
                }
                else
                {
                    anim.SetFloat("Forward", Mathf.Lerp(anim.GetFloat("Forward"), 1, 3 * Time.deltaTime));
                    anim.SetFloat("Right", Mathf.Lerp(anim.GetFloat("Right"), 1, 3 * Time.deltaTime));
                }
            }
            else
            {
                // With no arrow held, both parameters decay toward 0 at the same rate.
                anim.SetFloat("Forward", Mathf.Lerp(anim.GetFloat("Forward"), 0, 3 * Time.deltaTime));
                anim.SetFloat("Right", Mathf.Lerp(anim.GetFloat("Right"), 0, 3 * Time.deltaTime));
            }
            // GetKeyDown is true only on the frame the key goes down, so holding V starts the
            // state once.
            if(Input.GetKeyDown(KeyCode.V)){
                anim.Play("Fox_Attack_Paws");
            }
            if(Input.GetKeyDown(KeyCode.B)){
                anim.Play("Fox_Attack_Tail");
            }
            if(Input.GetKeyDown(KeyCode.Q)){
                anim.Play("Fox_Somersault");
            }
            if(Input.GetKeyDown(KeyCode.Space))
            {
                anim.Play("Fox_Jump");
            }
        }
    }
}
