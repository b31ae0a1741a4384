/*
 * Moves a Rigidbody player with the keyboard in six directions 60 degrees apart, turned by the yaw
 * of the "GO" object, and adds jumps, a dash, an aimed launch and a glide that caps falling speed.
 * Holding S stops time, draws the aim line and lets keys steer speedsave. Releasing S restores
 * time and, if Shift was pressed while aiming, launches along speedsave. speedsave is shared:
 * walking copies the last nonzero velocity into it, aiming steers it, and the dash and the launch
 * both read it. A collision stops the body, turns gravity off and resets the jump, dash and launch
 * counters.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class SnivyMove : MonoBehaviour
{
    /// <summary>
    /// v, vs, vx and vsx hold the sine and cosine of the yaw times 6 and are recomputed each frame
    /// before the walking force is added.
    /// </summary>
    public float v;
    public float vs;
    public float vx;
    public float vsx;
    public float anglex;
    public float angley;
    /// <summary>
    /// Each of posw, pose, posd, posx, posz and posa is one key's walk direction, or zero while
    /// that key is up; pos is their normalized sum.
    /// </summary>
    public Vector3 posw;
    public Vector3 pose;
    public Vector3 posd;
    public Vector3 posx;
    public Vector3 posz;
    public Vector3 posa;
    public Vector3 post;
    public Vector3 posy;
    public Vector3 posg;
    public Vector3 posh;
    public Vector3 posu;
    public Vector3 posj;
    public Vector3 pos;
    public Vector3 speed;
    /// <summary>
    /// speedsave starts as (0,0,1) and is renormalized or divided by its length before use, so only
    /// its direction matters.
    /// </summary>
    public Vector3 speedsave;
    /// <summary>
    /// Space counts jumps since the last collision, up to 12; Alt and AltSpace each allow one dash
    /// and one armed launch per collision.
    /// </summary>
    public int Space;
    public int Alt;
    public int AltSpace;
    public bool isOnCollisionStay;
    public bool IsAlt;
    private LineRenderer lineRenderer;
    public float speedmax;
    Vector3 contactOffset;
    void Start()
    {
        speedsave=new Vector3(0,0,1);
        // The scene must contain an object named Line with a LineRenderer, because the aim line is
        // drawn with it.
        lineRenderer = GameObject.Find("Line").GetComponent<LineRenderer>();

    }

    // Update is called once per frame
    void Update()

    {
        
    }
    /// <summary>
    /// Runs once a frame, so the forces and aim steps are applied once per frame.
    /// </summary>
    private void LateUpdate()
    {
        speed=gameObject.GetComponent<Rigidbody>().velocity;
        // The walk force and the aim targets are both turned by this yaw, in degrees.
        angley=GameObject.Find("GO").GetComponent<Transform>().eulerAngles.y;
        // On the release frame GetKey(S) is already false, so the rest of the frame falls through
        // to the dash or walk branch.
        if(Input.GetKeyUp(KeyCode.S))
        {
                
                lineRenderer.SetPosition(0,transform.position+new Vector3(100,0,0));
                speedsave.Normalize();
                lineRenderer.SetPosition(1,transform.position+speedsave+new Vector3(100,0,0));
                Time.timeScale=1f;
                if(IsAlt==true)
                {
                    IsAlt=false;
                    // speedsave was normalized just above, so the launch speed is 30.
                    GetComponent<Rigidbody>().velocity=speedsave*30;
                }
        }
        if(Input.GetKey(KeyCode.S))
        {
            // LateUpdate still runs while timeScale is 0, so aiming keeps working when physics is
            // stopped. No walking force is added while aiming.
            Time.timeScale=0;
            pos=new Vector3(0f,0f,0f);
            lineRenderer.SetPosition(0,transform.position);
            speedsave.Normalize();
            lineRenderer.SetPosition(1,transform.position+speedsave*3);
            if (Input.GetKey(KeyCode.W))
            {
                // Each key pulls speedsave 1/36 of the way toward a target of length 2, and 57.3
                // turns degrees into radians. From (0,0,1) with D held at yaw 0, the target is
                // (2,0,0) and speedsave becomes (0.056,0,0.972), about 3.3 degrees closer. At yaw
                // 0, W's target (-1,0,1.732) is twice W's walk direction.
                speedsave-=(speedsave-new Vector3(2*Mathf.Cos((angley-120)/57.3f),0f,-2*Mathf.Sin((angley-120)/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.E))
            {
                speedsave-=(speedsave-new Vector3(2*Mathf.Cos((angley-60)/57.3f),0f,-2*Mathf.Sin((angley-60)/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.D))
            {
                speedsave-=(speedsave-new Vector3(2*Mathf.Cos(angley/57.3f),0f,-2*Mathf.Sin(angley/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.X))
            {
                speedsave-=(speedsave-new Vector3(2*Mathf.Cos((angley+60)/57.3f),0f,-2*Mathf.Sin((angley+60)/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.Z))
            {
                speedsave-=(speedsave-new Vector3(2*Mathf.Cos((angley+120)/57.3f),0f,-2*Mathf.Sin((angley+120)/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.A))
            {
                speedsave-=(speedsave-new Vector3(-2*Mathf.Cos(angley/57.3f),0f,2*Mathf.Sin(angley/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.T))
            {
                // T, G and Y aim upward and H, U and J downward: a vertical part of 1.633 with a
                // horizontal part of 1.155 still gives a target length of about 2.
                speedsave-=(speedsave-new Vector3(1.155f*Mathf.Cos((angley-150)/57.3f),1.633f,-1.155f*Mathf.Sin((angley-150)/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.G))
            {
                speedsave-=(speedsave-new Vector3(1.155f*Mathf.Cos((angley+90)/57.3f),1.633f,-1.155f*Mathf.Sin((angley+90)/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.Y))
            {
                speedsave-=(speedsave-new Vector3(1.155f*Mathf.Cos((angley-30)/57.3f),1.633f,-1.155f*Mathf.Sin((angley-30)/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.H))
            {
                speedsave-=(speedsave-new Vector3(1.155f*Mathf.Cos((angley+150)/57.3f),-1.633f,-1.155f*Mathf.Sin((angley+150)/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.U))
            {
                speedsave-=(speedsave-new Vector3(1.155f*Mathf.Cos((angley-90)/57.3f),-1.633f,-1.155f*Mathf.Sin((angley-90)/57.3f)))/36;
            }
            if (Input.GetKey(KeyCode.J))
            {
                speedsave-=(speedsave-new Vector3(1.155f*Mathf.Cos((angley+30)/57.3f),-1.633f,-1.155f*Mathf.Sin((angley+30)/57.3f)))/36;
            }
            if(Input.GetKey(KeyCode.Space))
            {
                speedsave-=(speedsave-new Vector3(0f,2f,0f))/36;
            }
            if (Input.GetKey(KeyCode.Q))
            {
                speedsave-=(speedsave-new Vector3(0f,-2f,0f))/36;
            }
            // While S is held the dash branch below is never reached, so Shift here only arms the
            // launch that fires when S is released.
            if (Input.GetKeyDown(KeyCode.LeftShift)&&AltSpace<1)
            {
                IsAlt=true;
                AltSpace++;
            }
        }
        else if (Input.GetKeyDown(KeyCode.LeftShift)&&Alt<1)
        {
            Alt++;
            // Dividing by the length gives a dash speed of 18 along speedsave.
            GetComponent<Rigidbody>().velocity=speedsave*18 / Mathf.Sqrt(Mathf.Pow(speedsave.x, 2) + Mathf.Pow(speedsave.y, 2) + Mathf.Pow(speedsave.z, 2));
        }
        else{
            if(Input.GetKey(KeyCode.W))
            {
                // At yaw 0 the six keys point 60 degrees apart on the x-z plane. Opposite keys
                // such as W and X cancel out, which leaves pos at zero and adds no force.
                posw=new Vector3(-0.5f,0f,0.866f);
            }
            else{
                posw=new Vector3(0f,0f,0f);
            }
            if(Input.GetKey(KeyCode.E))
            {
                pose=new Vector3(0.5f,0f,0.866f);
            }
            else{
                pose=new Vector3(0f,0f,0f);
            }
            if(Input.GetKey(KeyCode.D))
            {
                posd=new Vector3(1f,0f,0f);
            }
            else{
                posd=new Vector3(0f,0f,0f);
            }
            if(Input.GetKey(KeyCode.X))
            {
                posx=new Vector3(0.5f,0f,-0.866f);
            }
            else{
                posx=new Vector3(0f,0f,0f);
            }
            if(Input.GetKey(KeyCode.Z))
            {
                posz=new Vector3(-0.5f,0f,-0.866f);
            }
            else{
                posz=new Vector3(0f,0f,0f);
            }
            if(Input.GetKey(KeyCode.A))
            {
                posa=new Vector3(-1f,0f,0f);
            }
            else{
                posa=new Vector3(0f,0f,0f);
            }
            // A jump replaces only the vertical velocity, setting it to 10, and is allowed 12
            // times until a collision resets Space.
            if (Input.GetKeyDown(KeyCode.Space) && Space < 12)
            {
                Space++; transform.GetComponent<Rigidbody>().velocity = new Vector3(transform.GetComponent<Rigidbody>().velocity.x, 10, transform.GetComponent<Rigidbody>().velocity.z);
            }
            pos=posw+pose+posd+posx+posz+posa;
            pos.Normalize();
            // A still body leaves speedsave unchanged, so aiming and the dash keep the last moving
            // direction.
            if(speed!=new Vector3(0f,0f,0f))
            {
                speedsave=speed;
            }
        }
        // pos is only reassigned in the walking branch and cleared while aiming, so on a dash press
        // the previous direction is reused.
        if(pos!=new Vector3(0,0,0))
        {
            v=Mathf.Sin(angley/57.3f)*6f;
            vs=Mathf.Cos(angley/57.3f)*6f;
            vsx=Mathf.Cos((angley+180)/57.3f)*6f;
            vx=Mathf.Sin((angley+180)/57.3f)*6f;
            // When GO is above MC, the force keeps the same x part but negates the z part of the
            // turned direction. At yaw 0, pos (0,0,1) pushes along -z here and along +z in the
            // other branch.
            if(GameObject.Find("GO").GetComponent<Transform>().position.y>GameObject.Find("MC").GetComponent<Transform>().position.y)
            {
            GetComponent<Rigidbody>().AddForce(-vsx*pos.x-vx*pos.z,0,-vx*pos.x+vsx*pos.z);
                // speed was read before AddForce. Only the horizontal velocity is rescaled and the
                // body's vertical speed is kept: (8,2,6) with speedmax 5 becomes (4,2,3).
                if (Mathf.Sqrt(Mathf.Pow(speed.x, 2) + Mathf.Pow(speed.z, 2))>speedmax)
                {
                    speed.y = 0;
                    speed.Normalize();
                    GetComponent<Rigidbody>().velocity = speedmax * speed + new Vector3(0, GetComponent<Rigidbody>().velocity.y, 0);
                }
            }
            else
            {
                GetComponent<Rigidbody>().AddForce(vs* pos.x + v * pos.z, 0, -v * pos.x + vs * pos.z);
                if (Mathf.Sqrt(Mathf.Pow(speed.x, 2) + Mathf.Pow(speed.z, 2)) > speedmax)
                {
                    speed.y = 0;
                    speed.Normalize();
                    GetComponent<Rigidbody>().velocity = speedmax * speed + new Vector3(0, GetComponent<Rigidbody>().velocity.y, 0);
                }
            }
        }
        // Holding Left Control caps falling speed at 3 and leaves horizontal velocity unchanged.
        if (Input.GetKey(KeyCode.LeftControl) && transform.GetComponent<Rigidbody>().velocity.y < -3)
        {
            transform.GetComponent<Rigidbody>().velocity = new Vector3(transform.GetComponent<Rigidbody>().velocity.x,-3,transform.GetComponent<Rigidbody>().velocity.z);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {   
            Application.Quit();
        }
       }
    private void OnCollisionEnter(Collision collision)
    {
            Space = 0;//当碰撞到物体时可以再次跳跃
            // Stopping the body and turning gravity off holds it where it touched, until
            // OnCollisionExit turns gravity back on.
            GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            GetComponent<Rigidbody>().useGravity = false;
            Alt=0;
            AltSpace=0;
    }
    private void OnCollisionStay(Collision collision)
    {
        isOnCollisionStay = true;
        // contactOffset keeps the vector from the first contact point to the body's position and
        // is refreshed on each physics step while the body is touching.
        contactOffset = transform.position - collision.contacts[0].point;
    }
    private void OnCollisionExit(Collision collision)
    {
            GetComponent<Rigidbody>().useGravity = true;//当结束碰撞时修改
            isOnCollisionStay = false;
    }
}
