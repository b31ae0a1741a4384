/*
 * Makes the attached camera render a depth texture at Start, keeping any depth texture mode
 * already set.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class EnableCameraDepthInForward : MonoBehaviour
{
    private void Start()
    {
        Set();
    }

    private void Set()
    {
        if(GetComponent<Camera>().depthTextureMode == DepthTextureMode.None)
        {
            GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
        }
    }
}
