using UnityEngine;

/// <summary>
/// Copies the father's position each frame without touching rotation.
/// </summary>
public class LookRotate : MonoBehaviour
{
    public GameObject father;

    // Update is called once per frame
    void Update()
    {
        transform.position = father.transform.position;
    }
}
