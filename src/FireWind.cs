using UnityEngine;

public class FireWind : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerStay(Collider other)
    {
        // Set on every physics step while inside. Leaving one of two overlapping zones clears the
        // flag until the other's next stay call.
        if (other.gameObject.layer == 9)
        {
            other.gameObject.GetComponent<Ori2DMove>().被上升气流 = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == 9)
        {
            other.gameObject.GetComponent<Ori2DMove>().被上升气流 = false;
        }
    }
}
