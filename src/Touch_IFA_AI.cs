using UnityEngine;

public class Touch_IFA_AI : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Each trigger entry takes 5 from 生命 and then calls Use(). The other object must carry
        // Attributes_All.
        if (other.gameObject.layer == 20)//20=IFA,22=IFA_AI
        {
            other.GetComponent<Attributes_All>().生命 -= 5;
            other.GetComponent<Attributes_All>().Use();
        }
    }
}
