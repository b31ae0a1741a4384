/*
 * Stores a unit's stat values, the first six starting at 120; Use destroys the object once 生命 is
 * zero or below, so damage code calls it after subtracting.
 */
using UnityEngine;

public class Attributes_All : MonoBehaviour
{
    //默认值 120
    public float 生命 = 120;
    public float 意志 = 120;
    public float 敌意 = 120;
    public float 体力 = 120;
    public float 适应 = 120;
    public float 自由 = 120;


    public float H;
    public float A;
    public float B;
    public float C;
    public float D;
    public float S;
    public int 类型;


    public void Use()
    {
        if(生命 <= 0)
        {
            Destroy(gameObject);
        }
    }
}
