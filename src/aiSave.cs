/*
 * Times a stage and ends it once every entry in save is null or destroyed. On the last stage (next
 * is null) it shows the Win text with the time and checks it again after 3 seconds. Otherwise it
 * activates next, passes on the elapsed time and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class aiSave : MonoBehaviour
{
    public GameObject[] save; 
    public GameObject IFA;
    private float savetime = 0;
    private bool isTiming = true;
    // Update is called once per frame
    public GameObject next;
    void Update()
    {
        if (isTiming)//为真时才开始计时
        {
            savetime += Time.deltaTime;
            foreach (GameObject unit in save)
            {
                if (unit != null)
                {
                    // Any remaining unit ends the frame here. An empty save array passes at once.
                    return;
                }
            }
            if (next == null)
            {
                isTiming = false;
                IFA.GetComponent<Attributes_IFA_ALL>().Win.GetComponent<Text>().text += "\n通关时间:" + savetime.ToString();
                IFA.GetComponent<Attributes_IFA_ALL>().Win.SetActive(true);
                Invoke("ti", 3);
            }
            else
            {
                Next();
                Destroy(gameObject);
            }
        }
        return;
    }

    void ti()
    {
        // The text is replaced only when 生命 equals 261 exactly.
        if (IFA.GetComponent<Attributes_IFA_ALL>().生命 == 261)
        {
            IFA.GetComponent<Attributes_IFA_ALL>().Win.GetComponent<Text>().text = "你已通关!\n完美无伤通关!\n通关时间:" + savetime.ToString();
        }
    }

    void Next()
    {

        next.SetActive(true);
        Time.timeScale = 0;
        next.GetComponent<aiSave>().savetime += savetime;
    }
}
