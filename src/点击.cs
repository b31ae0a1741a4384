using UnityEngine;
using UnityEngine.UI;

public class 点击 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This adds one listener, which does nothing.
        GetComponent<Button>().onClick.AddListener(() => {

        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
