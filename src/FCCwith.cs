/*
 * Holds this object at father's position plus with while it spins about its z axis, and maps keys
 * to aiming and placement. Holding V slows time so the object can be turned or click-aimed, and
 * SetPoint follows the forward hit. Releasing V fires a one-second SetLine and gives Go's
 * withQuick its old target back. Enter turns typed text into a template. Holding B freezes time so
 * a spot can be clicked, and releasing B clones the template there.
 */
using UnityEngine;
using UnityEngine.UI;

public class FCCwith : MonoBehaviour
{
    public Transform father;
    public Transform fatherSave;
    public Vector3 with;
    public Space rotateSpace;

    public GameObject SetLine;
    public Vector3 lookAtPoint;
    public bool islight;
    public GameObject go;

    public Transform crossSet;
    public float SetAnglex;
    public float SetAngley;

    public float AngleSpeed;

    RaycastHit hit;


    public string[] IceWriteToMark = new string[6];
    public GameObject IceText;
    public GameObject IceStart;
    public GameObject go1;

    public Vector3 save;

    public GameObject Go;

    public GameObject SetPoint;
    void Start()
    {
        // Releasing V hands this back to Go's withQuick. That undoes the switch to this transform
        // made when V went down.
        fatherSave = father;
    }
    // Update is called once per frame
    void Update()
    {  
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if(IceText.activeSelf == true)
            {
                IceText.SetActive(false);
            }
            else
            {
                IceText.SetActive(true);
            }
        }
        if (Input.GetKeyDown(KeyCode.Return))
        {
            if (IceText.activeSelf == true)
            {
                MakeIceTemplate();
            }
        }
        // Position is overwritten from father every frame, so this script controls only rotation.
        transform.position = father.position + with;
        transform.Rotate(0.0f, 0.0f, 60.0f * Time.deltaTime, Space.Self);
        if (Input.GetKeyDown(KeyCode.V))
        {
            // The first V frame only slows time and retargets Go. The else-if chain leaves aiming
            // to the frames after it.
            Time.timeScale = 0.06f;
            Go.GetComponent<withQuick>().father = this.transform;
        }
        else if (Input.GetKey(KeyCode.V))
        {
            if (Input.GetKey(KeyCode.A))
            {
                // deltaTime is scaled by timeScale. At 0.06, an AngleSpeed of 100 turns only 6
                // degrees per real second.
                transform.Rotate(0.0f, -AngleSpeed * Time.deltaTime, 0.0f, rotateSpace);
            }
            else if (Input.GetKey(KeyCode.D))
            {
                transform.Rotate(0.0f, AngleSpeed * Time.deltaTime, 0.0f, rotateSpace);
            }
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.E))
            {
                transform.Rotate(-AngleSpeed * Time.deltaTime, 0.0f, 0.0f, rotateSpace);
            }
            else if (Input.GetKey(KeyCode.X) || Input.GetKey(KeyCode.Z))
            {
                transform.Rotate(AngleSpeed * Time.deltaTime, 0.0f, 0.0f, rotateSpace);
            }
            RaycastHit hit;
            if (Input.GetMouseButtonDown(0))
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000.0f))
                {
                    transform.LookAt(hit.point);
                }
            }
            if (Physics.Raycast(transform.position, transform.forward, out hit))
            {
                SetPoint.GetComponent<Transform>().position = hit.point;
            }
        }
        else if (Input.GetKeyUp(KeyCode.V))
        {
            Time.timeScale = 1.0f;
            // islight stays true until lightEnd runs a second later, so repeated V releases spawn
            // at most one line per second.
            if (islight == false)
            {
                go = Instantiate(SetLine, transform.position, transform.rotation);
                islight = true;
                Destroy(go, 1.0f);
                Invoke("lightEnd",1.0f);
                Go.GetComponent<withQuick>().father = fatherSave;
            }
        }
        if(Input.GetKeyDown(KeyCode.K))
        {
            transform.LookAt(father);
        }

        // A destroyed line compares equal to null, so it is followed only while it lives.
        if (go != null)
        {
            go.transform.position = transform.position;
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            // With timeScale at 0, deltaTime is zero. The z spin stops and the Invoke and Destroy
            // timers pause, but input still arrives.
            Time.timeScale = 0.0f;
        }
        else if (Input.GetKey(KeyCode.B))
        {
            if(Input.GetMouseButtonDown(0))
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000.0f))
                {
                    SetPoint.GetComponent<Transform>().position = hit.point;
                }
                // If the click misses, save takes SetPoint's last position, which may come from V
                // aiming.
                save = SetPoint.GetComponent<Transform>().position;
            }
        }
        else if(Input.GetKeyUp(KeyCode.B))
        {
            Time.timeScale = 1.0f;
            // go1 is only set by MakeIceTemplate, so nothing is placed until Enter has made a template.
            Ice();
        }
    }

    
    void lightEnd()
    {
        islight=false;
    }
    void MakeIceTemplate()
    {
        IceWriteToMark[0] = IceText.GetComponent<InputField>().text;
        IceText.GetComponent<InputField>().text = "";
        IceText.SetActive(false);


        go1 = Instantiate(IceStart, default(Vector3), default(Quaternion));

        go1.AddComponent<IFAIceMark>();
        IFAIceMark factory = go1.GetComponent<IFAIceMark>();
        // a is set before IceMark is called, so the call sees the typed text.
        factory.a = IceWriteToMark[0];
        factory.IceMark();
    }




    void Ice()
    {
        if (go1 != null)
        {
            Instantiate(go1, save, this.transform.rotation);
        }
    }
}
