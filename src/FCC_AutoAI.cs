/*
 * Logs the other collider's name when a collision starts, on each physics step it lasts, and when
 * it ends.
 */
using UnityEngine;

public class FCC_AutoAI : MonoBehaviour
{
    public GameObject[] Save;

    private void OnCollisionEnter(Collision collision)
    {
        print(collision.collider.name);
    }
    private void OnCollisionExit(Collision collision)
    {
        print(collision.collider.name);

    }
    private void OnCollisionStay(Collision collision)
    {
        print(collision.collider.name);

    }
}
