/*
 * Copies the main camera's orthographic size to this camera every frame so both keep the same
 * zoom.
 */
using UnityEngine;

public class Camera_Small : MonoBehaviour
{

    void Start()
    {
        
    }
    void Update()
    {
        GetComponent<Camera>().orthographicSize = Camera.main.orthographicSize;
    }
}
