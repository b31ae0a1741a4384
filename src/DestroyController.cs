/*
 * Projectile trigger that ignores Father: hitting a Move_All unit or Home_Produce building of
 * another team destroys the projectile and may lower the target's Attributes_All 生命, and any solid
 * collision also destroys it.
 */
using UnityEngine;

public class DestroyController : MonoBehaviour
{
    public GameObject Father;

    public float c;

    public int teamNumber;

    private void OnTriggerEnter(Collider other)
    {

        //攻击战士
        if (other.gameObject != Father && other.GetComponent<Move_All>() && teamNumber != other.GetComponent<Move_All>().teamNumber)
        {
            // Destroy is deferred to the end of the frame, so the damage code below still runs.
            Destroy(gameObject);

            if (other.gameObject.GetComponent<Attributes_All>())
            {
                // Damage applies only when c exceeds D/3; above D the loss is 6c/D − 2, otherwise
                // 18c/D − 2. With D 30, c 60 costs 10, c 20 costs 10, c 15 costs 7, and c 10 costs
                // nothing.
                if (c > other.gameObject.GetComponent<Attributes_All>().D / 3)
                {
                    if (c > other.gameObject.GetComponent<Attributes_All>().D)
                    {
                        other.gameObject.GetComponent<Attributes_All>().生命 += -6 * c / other.gameObject.GetComponent<Attributes_All>().D + 2;
                        other.gameObject.GetComponent<Attributes_All>().Use();
                    }
                    else
                    {
                        other.gameObject.GetComponent<Attributes_All>().生命 += -18 * c / other.gameObject.GetComponent<Attributes_All>().D + 2;
                        other.gameObject.GetComponent<Attributes_All>().Use();
                    }
                }
            }

        }
        //攻击王券
        else if (other.gameObject != Father && other.GetComponent<Home_Produce>() && other.GetComponent<Home_Produce>().teamNumber != teamNumber)
        {
            Destroy(gameObject);

            //确保子弹有伤害

            if (c > other.gameObject.GetComponent<Attributes_All>().D / 3)
            {
                if (c > other.gameObject.GetComponent<Attributes_All>().D)
                {
                    other.gameObject.GetComponent<Attributes_All>().生命 += -6 * c / other.gameObject.GetComponent<Attributes_All>().D + 2;
                    other.gameObject.GetComponent<Attributes_All>().Use();
                }
                else
                {
                    other.gameObject.GetComponent<Attributes_All>().生命 += -18 * c / other.gameObject.GetComponent<Attributes_All>().D + 2;
                    other.gameObject.GetComponent<Attributes_All>().Use();
                }
            }
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        
        Destroy(gameObject);
    }
}
