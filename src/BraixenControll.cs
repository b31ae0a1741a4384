/*
 * Turns six keys (W, E, D, X, Z, A) into a facing and an animation. Each key held adds one of six
 * unit vectors spaced 60 degrees apart on the XZ plane. A non-zero sum is rotated by the Y angle
 * of the object named GO, and the character turns toward it and plays the walk clip. A zero sum
 * plays the idle clip. All of this runs in OnGUI, which Unity may call more than once per frame.
 */
using UnityEngine;

public class BraixenControll : MonoBehaviour {
    public Animator anim;

    public Vector3 posw;
    public Vector3 pose;
    public Vector3 posd;
    public Vector3 posx;
    public Vector3 posz;
    public Vector3 posa;
    public Vector3 pos;

    public float angley;
    public float v;
    public float vs;
    public float vx;
    public float vsx;
    public float speed;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  private void OnGUI()
    {
        angley = GameObject.Find("GO").GetComponent<Transform>().eulerAngles.y;

        if (Input.GetKey(KeyCode.W))
        {
            posw = new Vector3(-0.5f, 0, 0.866f);
        }
        else
        {
            posw = new Vector3(0, 0, 0);
        }


        if (Input.GetKey(KeyCode.E))
        {
            pose = new Vector3(0.5f, 0, 0.866f);
        }
        else
        {
            pose = new Vector3(0, 0, 0);
        }


        if (Input.GetKey(KeyCode.D))
        {
            posd = new Vector3(1,0, 0);
        }
        else
        {
            posd = new Vector3(0, 0, 0);
        }

        if (Input.GetKey(KeyCode.X))
        {
            posx = new Vector3(0.5f, 0, -0.866f);
        }
        else
        {
            posx = new Vector3(0, 0, 0);
        }


        if (Input.GetKey(KeyCode.Z))
        {
            posz = new Vector3(-0.5f, 0, -0.866f);
        }
        else
        {
            posz = new Vector3(0, 0, 0);
        }

        if (Input.GetKey(KeyCode.A))
        {
            posa = new Vector3(-1, 0, 0);
        }
        else
        {
            posa = new Vector3(0, 0, 0);
        }

        // Opposite keys cancel: W plus X gives (0, 0, 0), so the idle branch runs.
        pos = posw + pose + posd + posx + posz + posa;


        if (pos != new Vector3(0, 0, 0))
        {


            // When GO sits higher than MC, the angle is offset by 180 degrees, which turns the
            // resulting direction around.
            if (GameObject.Find("GO").GetComponent<Transform>().position.y > GameObject.Find("MC").GetComponent<Transform>().position.y) {
               
                // 57.3 approximates degrees per radian. The factor 6 has no effect, because pos is
                // normalized below.
                vsx = Mathf.Cos((angley+180) / 57.3f) * 6f;
                vx = Mathf.Sin((angley+180) / 57.3f) * 6f;
                pos = new Vector3(vsx * pos.x + vx * pos.z, 0, -vx * pos.x + vsx * pos.z);

            } else {

                    v = Mathf.Sin(angley / 57.3f) * 6f;
                    vs = Mathf.Cos(angley / 57.3f) * 6f;
                    // Rotates (x, z) by angley. For example, at 90 degrees, A's (-1, 0, 0) becomes
                    // (0, 0, 6), which normalizes to (0, 0, 1).
                    pos = new Vector3(vs * pos.x + v * pos.z, 0, -v * pos.x + vs * pos.z);

            }

            pos = pos.normalized;
            // pos has y = 0, so the look target is level and the character only yaws.
            this.GetComponent<Transform>().LookAt(this.GetComponent<Transform>().position + pos);
          anim.Play("Female Walk");
        }
        else
        {
           anim.Play("Orc Idle");
        }

            


    }


}
