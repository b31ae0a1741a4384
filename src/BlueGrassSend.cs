/*
 * Checks every frame whether the Ori object can grab this point: Ori must be within 抓捕距离 in the
 * y-z plane, on the side its Ori2DMove.朝向 faces, and have no collider between them. If all three
 * hold, it sets 蓝草位置 and 蓝草捕捉 and moves the cross marker here. If not, it clears 蓝草捕捉 and lifts
 * the marker 100 units up.
 */
using UnityEngine;

public class BlueGrassSend : MonoBehaviour
{
    public GameObject center;
    public float 抓捕距离;
    public GameObject Cross;
    public GameObject Ori;
    public Vector3 a, b, c;
    public GameObject Go1;
    void Start()
    {
        center = GameObject.Find("Center");
        Ori = center.GetComponent<getDesktopIcon>().Ori;
        Cross = Instantiate(center.GetComponent<getDesktopIcon>().cross);
        // Go1 is that clone, the marker moved below.
        Go1 = Cross;
    }
    void Update()
    {
        // The comparison uses squared values and is strict. With 抓捕距离 5, dy 3 and dz 4 give
        // 9+16=25, which is not below 25, so Ori is out of range.
        if (Mathf.Pow(Ori.transform.position.y - transform.position.y, 2)
               + Mathf.Pow(Ori.transform.position.z - transform.position.z, 2)
                < Mathf.Pow(抓捕距离, 2))
        {
            // 朝向 true needs Ori at a larger z than this point, and false needs an equal or smaller
            // z.
            if ((Ori.transform.position.z - transform.position.z > 0 && Ori.GetComponent<Ori2DMove>().朝向)
            || (Ori.transform.position.z - transform.position.z <= 0 && !Ori.GetComponent<Ori2DMove>().朝向))
            {
                // The ray is one unit shorter than the distance, so a hit in the last unit before
                // Ori's position does not block.
                if (!(Physics.Raycast(transform.position, Ori.transform.position - transform.position,
                    Mathf.Pow(Mathf.Pow(transform.position.y - Ori.transform.position.y, 2) +
                    Mathf.Pow(transform.position.z - Ori.transform.position.z, 2), 0.5f) - 1)))
                {
                    Ori.GetComponent<Ori2DMove>().蓝草位置 = transform.position;
                    Ori.GetComponent<Ori2DMove>().蓝草捕捉 = true;
                    Go1.transform.position = transform.position;
                }
                else
                {
                    Ori.GetComponent<Ori2DMove>().蓝草捕捉 = false;
                    Go1.transform.position = transform.position + new Vector3(0, 100, 0);
                }
            }
            else
            {
                Ori.GetComponent<Ori2DMove>().蓝草捕捉 = false;
                Go1.transform.position = transform.position + new Vector3(0, 100, 0);
            }
        }
        else
        {
            Ori.GetComponent<Ori2DMove>().蓝草捕捉 = false;
            Go1.transform.position = transform.position + new Vector3(0, 100, 0);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        other.GetComponent<Ori2DMove>().蓝草捕捉动画层 = false;
    }
}
