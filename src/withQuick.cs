using UnityEngine;

public class withQuick : MonoBehaviour
{
    public Transform father;

    public Vector3 otherwith;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Snaps to father plus the offset with no smoothing, and does nothing while father is
        // null.
        if (father != null)
        {
            this.transform.position = father.position + otherwith;
        }
    }
}
