/*
 * Holds public numeric stats and destroys this GameObject in any Update where the integer red is
 * zero or below.
 */
using UnityEngine;

public class shuz : MonoBehaviour
{
    public int red;
    public float green;
    public float yellow;
    public float white;
    public float qing;
    public float newgreen;
    public float attack;
    public float defense;
    public float air;
    public float move;
    public bool ismove;
    // Update is called once per frame
    void Update()
    {
        if(red<=0)
        {
            Destroy(gameObject);
        }
    }
}
