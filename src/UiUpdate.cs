/*
 * Fills the Text on the same object with values read from the player's Attributes_IFA_ALL,
 * choosing the blocks by four bool flags. update runs once in Start and is public. Update is
 * empty, so the text changes only when update is called again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiUpdate : MonoBehaviour
{
    public GameObject player;
    public bool 基本信息;
    public bool 即时信息;
    public bool 战略信息;
    public bool 分;
    public float 分数;
    // Start is called before the first frame update
    void Start()
    {
        update();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void update()
    {
        // The four checks run in this order and each replaces the whole text. If several flags are
        // set, the last one set wins, for example 分 over 战略信息.
        if (基本信息)
        {
            GetComponent<Text>().text = "H:" + player.GetComponent<Attributes_IFA_ALL>().H+ 
                "\nA:" + player.GetComponent<Attributes_IFA_ALL>().A+
                "\nB:" + player.GetComponent<Attributes_IFA_ALL>().B+
                "\nC:" + player.GetComponent<Attributes_IFA_ALL>().C+
                "\nD:" + player.GetComponent<Attributes_IFA_ALL>().D+
                "\nS:" + player.GetComponent<Attributes_IFA_ALL>().S;
        }
        if (即时信息)
        {
            // The /120 limits are fixed text, not read from the component. The colour tags need
            // rich text enabled on the Text.
            GetComponent<Text>().text = "单位:" + player.name+
                "\n<color=#ff0000>生命:</color>" + player.GetComponent<Attributes_IFA_ALL>().生命 + "/" + player.GetComponent<Attributes_IFA_ALL>().H +
                "\n<color=#00ff00>体力:</color>" + player.GetComponent<Attributes_IFA_ALL>().体力 + "/120" +
                "\n<color=#0000ff>意志:</color>" + player.GetComponent<Attributes_IFA_ALL>().意志 + "/120" +
                "\n<color=#ffff00>敌意:</color>" + player.GetComponent<Attributes_IFA_ALL>().敌意 + "/120" +
                "\n<color=#00ffff>适应:</color>" + player.GetComponent<Attributes_IFA_ALL>().适应 + "/120" +
                "\n<color=#ffffff>自由:</color>" + player.GetComponent<Attributes_IFA_ALL>().自由 + "/120";
        }
        if (战略信息)
        {
            GetComponent<Text>().text = "信息度:12" +
                "\n能量:" + player.GetComponent<Attributes_IFA_ALL>().能量 + "J" +
                "\n水:" + player.GetComponent<Attributes_IFA_ALL>().水 + "m^3";
        }
        if (分)
        {
            GetComponent<Text>().text = "分:" + 分数;
        }
    }
}
