using UnityEngine;

public class CandleCollision : MonoBehaviour
{
    public GameObject Fire;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        GameObject 实体 = Instantiate(Fire);
        实体.transform.position = transform.position;
        // Removing the collider after the first hit gives one Fire per candle.
        Destroy(GetComponent<SphereCollider>());
    }
}
