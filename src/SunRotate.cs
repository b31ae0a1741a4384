/*
 * Spins the object about the world x axis by speed degrees per second.
 */
using UnityEngine;

public class SunRotate : MonoBehaviour
{
    public float speed;
    void Update()
    {
        transform.Rotate(speed*Time.deltaTime, 0, 0, Space.World);
    }
}
