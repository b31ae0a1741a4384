/*
 * Places this reflection probe at the main camera mirrored across z = 0 and re-renders it every
 * frame, so reflections on that plane follow the view.
 */
using UnityEngine;

public class RealtimeReflection1 : MonoBehaviour
{
    ReflectionProbe probe;

    void Awake()
    {
        probe = GetComponent<ReflectionProbe>();
    }

    void Update()
    {
        probe.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -Camera.main.transform.position.z);
        probe.RenderProbe();
    }
}
