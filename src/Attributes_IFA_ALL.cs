/*
 * Holds stat values and watches 生命 every frame; when it falls to zero or below, the Lose object is
 * activated and this object destroyed.
 */
using UnityEngine;

public class Attributes_IFA_ALL : MonoBehaviour
{
    public float 生命;
    public float 意志;
    public float 敌意;
    public float 体力;
    public float 适应;
    public float 自由;
    [Space]
    public float H;
    public float A;
    public float B;
    public float C;
    public float D;
    public float S;
    [Space]
    public float m;

    public float AngleSpeed;

    public float 水;

    public float 能量;


    public GameObject Lose;
    public GameObject Win;
    bool showLose = true;
    private void Update()
    {
        // Polled in Update, so any script that lowers 生命 triggers the loss without calling
        // anything here.
        if(生命 <= 0)
        {
            if (showLose)
            {
                Lose.SetActive(true);
                showLose = false;
            }
            Destroy(gameObject);
        }
    }
}
