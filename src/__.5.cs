using UnityEngine;
using UnityEngine.UI;

public class 点击 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This adds another listener on every frame, and each one does nothing.
        GetComponent<Button>().onClick.AddListener(() => {

        });
    }
}
