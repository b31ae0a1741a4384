using UnityEngine;

public class FireFollow : MonoBehaviour
{
    public GameObject Emery;

    public GameObject Bullet;

    GameObject save;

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
                save = Instantiate(Bullet);
                save.GetComponent<BulletFollow>().Emery = Emery;

                save.transform.position = transform.position;

                // Adding instead of resetting keeps a steady two shots a second even when frame
                // times vary.
                time += 0.5f;
            }

        }

    }
}
