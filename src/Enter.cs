using UnityEngine;

public class Enter : MonoBehaviour
{
    public GameObject game;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            game.SetActive(true);
            // Destroying this object makes the key work only once.
            Destroy(transform.gameObject);
        }
    }
}
