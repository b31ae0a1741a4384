/*
 * Applies one of three preset views when the slider tiao changes. For the values 1, 2 and 3 it
 * moves the object named Cube, sets big and small on that object's viw component and sets the main
 * camera's orthographic size.
 */
using UnityEngine;
using UnityEngine.UI;

public class Viewbs : MonoBehaviour {
    public Slider tiao;
    public float viw;

    // Use this for initialization
    public void Start () {    
        viw =2;
        tiao.onValueChanged.AddListener(chuai);
    }
	
	// Update is called once per frame
	public void Update () {
       
    }
    void chuai(float viw)
    {
        //读取滑动条的值      
        viw = tiao.value;
        // The tests use exact float equality, so a value such as 1.5 matches no branch and changes
        // nothing. The value is stored in the parameter viw, so the field viw stays at the 2 set
        // in Start.
        if (viw == 2)
        {
            GameObject.Find("Cube").GetComponent<Transform>().position = new Vector3(0, 0, 0);
            GameObject.Find("Cube").GetComponent<viw>().big = 20;
            GameObject.Find("Cube").GetComponent<viw>().small = 5;
            Camera.main.orthographicSize = 10;
        }
        
        if (viw == 1)
        {
            GameObject.Find("Cube").GetComponent<Transform>().position = GameObject.Find("Unity-chan").GetComponent<Transform>().position;
            GameObject.Find("Cube").GetComponent<viw>().big = 2;
            GameObject.Find("Cube").GetComponent<viw>().small = 2;
            Camera.main.orthographicSize = 2;
        }
        if (viw == 3)
        {
            GameObject.Find("Cube").GetComponent<Transform>().position = new Vector3(-60, 3, 0);
            GameObject.Find("Cube").GetComponent<viw>().big = 60;
            GameObject.Find("Cube").GetComponent<viw>().small = 10;
            Camera.main.orthographicSize = 30;
        }
    }
}
