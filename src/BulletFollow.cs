/*
 * Moves the bullet straight at Emery by speed units per second and stores the direction to it;
 * once Emery is gone, that direction is applied once as Rigidbody velocity and cleared. Any
 * collision subtracts 60 from an Attributes_All 生命 and destroys the bullet.
 */
using UnityEngine;

public class BulletFollow : MonoBehaviour
{
    public GameObject Emery;

    public float speed = 8;

    public Vector3 save;

    void Update()
    {
        if (Emery != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, Emery.transform.position, speed * Time.deltaTime);

            // Taken after the move, so on the frame the bullet reaches the target it normalizes to
            // zero and no velocity is launched.
            save = (Emery.transform.position - transform.position).normalized;
        }
        else if (save!=Vector3.zero)
        {
            GetComponent<Rigidbody>().velocity = save * speed;
            save = Vector3.zero;

        }

    }

    private void OnCollisionEnter(Collision collision)
    {
        var attributes = collision.gameObject.GetComponent<Attributes_All>();
        if (attributes != null)
        {
            attributes.生命 -= 60;
            attributes.Use();
        }
        Destroy(gameObject);
    }
}
