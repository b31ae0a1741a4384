/*
 * Eases this object toward father's position plus the offset otherwith every frame.
 */
using UnityEngine;

public class with : MonoBehaviour
{  
    public Transform father;

    public Vector3 otherwith;

    public float 镜头跟随速度;

    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;
    }

    // Update is called once per frame
    void Update()
    {       
        if (this.transform.position != father.position + otherwith)
        {           
            // The fraction moved scales with frame time. For example, a speed of 6 at 60 fps
            // covers 10 percent of the remaining gap each frame.
            this.transform.position = Vector3.Lerp(this.transform.position, father.position + otherwith, 镜头跟随速度 * Time.deltaTime);           
        }
    }
}
