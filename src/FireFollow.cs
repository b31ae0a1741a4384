/*
 * While Emery is set, spawns a Bullet here aimed at Emery every half second; time starts at 0, so
 * the first shot comes on the first frame with a target.
 */
using UnityEngine;

public class FireFollow : MonoBehaviour
{
    public GameObject Emery;

    public GameObject Bullet;

    GameObject shot;

    float time;

    void Start()
    {
        
    }
    void Update()
    {
        if (Emery != null)
        {
            time -= Time.deltaTime;
            if(time < 0)
            {
                shot = Instantiate(Bullet);
                shot.GetComponent<BulletFollow>().Emery = Emery;

                shot.transform.position = transform.position;

                // Adding rather than resetting carries the overshoot over, keeping the average
                // interval at 0.5 s.
                time += 0.5f;
            }

        }

    }
}
