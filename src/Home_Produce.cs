/*
 * Spawns a copy of needGameObject at this object's position every needTime seconds until the game
 * ends, gives it this object's material and team number, and 0.2 seconds later sends it toward
 * attackPosition through its NavMeshAgent. Destroying a producer while the game runs ends it by
 * setting FrameSelection.end and showing ui; later destructions show 问好 instead.
 */
using UnityEngine;

public class Home_Produce : MonoBehaviour
{
    public GameObject needGameObject;
    public float needTime;
    private float recordTime;
    private GameObject go;
    public int teamNumber;
    public bool ai;
    public Vector3 attackPosition;
    public GameObject ui;
    public GameObject 问好;

    void Start()
    {
       
    }

    void Update()
    {
      
        if(FrameSelection.end==false)
        {
            recordTime = recordTime + Time.deltaTime;
            if (recordTime > needTime)
            {
                // Subtracting rather than zeroing keeps the overshoot: with needTime 5 and
                // recordTime 5.3, the next spawn comes 4.7 seconds later.
                recordTime = recordTime - needTime;

                {
                    go = Instantiate(needGameObject, transform.position, new Quaternion());
                    go.GetComponent<Renderer>().material = GetComponent<Renderer>().material;
                    go.GetComponent<Move_All>().teamNumber = teamNumber;
                    go.transform.GetChild(0).GetComponent<Renderer>().material = GetComponent<Renderer>().material;

                    Invoke("use", 0.2f);
                }
            }
        }
    
        
    }

    void use()
    {
        go.GetComponent<Move_All>().target = attackPosition;
        go.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(go.GetComponent<Move_All>().target);
    }

    void OnDestroy()
    {
        if(FrameSelection.end==false)
        {
            print(transform.name);
            ui.SetActive(true);
            FrameSelection.end = true;
        }
        else
        {
            问好.SetActive(true);
        }
        
    } 
}
