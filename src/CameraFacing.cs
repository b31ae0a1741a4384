/*
 * Turns the object each frame to face the main camera, about the vertical axis only.
 */
using UnityEngine;

/// <summary>
/// 公告板摄像机脚本
/// 这个脚本应该挂在一个公告板Prefab上（当然子物体也可以）
/// </summary>
public class CameraFacing : MonoBehaviour
{    
    public Camera cameraToLookAt;

    void Awake()
    {
        cameraToLookAt = Camera.main;
    }

    void Update()
    {
        var v = cameraToLookAt.transform.position - transform.position;

        // The look target keeps the camera's x and z at the object's own height.
        v.x = v.z = 0.0f;

        transform.LookAt(cameraToLookAt.transform.position - v);
    }
}
