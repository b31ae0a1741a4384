/*
 * Moves its object in its local x-y plane at Speed units a second, with Speed starting at
 * fastSpeed. Shoot fires a pooled bullet along the object's up axis only when n is positive.
 */
using UnityEngine;

public class PlayerCharacter : MonoBehaviour
{
    public float Speed;
    public float slowSpeed;
    public float fastSpeed;
    public GameObject bullet;
    public float bulletSpeed;

    void Awake()
    {
        Speed = fastSpeed;
    }

    public void Move(float h, float v)
    {
        transform.Translate(new Vector3(h, v, 0) * Speed * Time.deltaTime);
    }

    public void Shoot(int n)
    {
        if (n > 0)
        {
            GameObject b = ObjectPool.me.GetObject(bullet, transform.position, transform.rotation);
            b.GetComponent<Rigidbody>().velocity = transform.up * bulletSpeed;
        }
    }
}
