/*
 * Puts this object in slot 0 of the player's IFASelf.道具 while something is inside its trigger, and
 * clears the slot on exit or destruction. While the mouse hovers over it, its Energy shows as a
 * label beside the cursor.
 */
using UnityEngine;

public class KillLight : MonoBehaviour {
    public GUIStyle fontStyle = new GUIStyle();
    public bool use;
    public GameObject player;
    public int time;
    public bool see;
    public bool realuse;
    public GameObject seepos;
    public Vector3 end;
    public float speed;
    public bool isrun;
	public GameObject go;
	public GameObject seeSetLine;
    public int Energy;
    public bool d;
    public bool ifm;
    private void Awake()
    {
        end = transform.position;
    }
    [System.Obsolete]
    void Update () {
	}
    private void OnTriggerEnter(Collider other)//碰撞箱
    {
        use=true;
        player.GetComponent<IFASelf>().道具[0]=gameObject;
        
    }
    private void OnTriggerExit(Collider other)
    {
        use=false;
        player.GetComponent<IFASelf>().道具[0]=null;
    }
    void OnMouseEnter()
    {
        ifm = true;
    }
    void OnMouseExit()
    {
        ifm = false;
    }
    void OnGUI()
    {
        if (ifm == true) {
            fontStyle.normal.background = null;    //设置背景填充
            fontStyle.normal.textColor = new Color(0, 1, 1);   //设置字体颜色
            fontStyle.fontSize = 24;       //字体大小
		// Input.mousePosition counts y from the bottom while GUI rectangles count from the top,
		// hence Screen.height minus y. The label sits 40 pixels right of the cursor.
		GUI.Label(new Rect(Input.mousePosition.x+40, Screen.height-Input.mousePosition.y, 100, 100), "能量:"+Energy.ToString(), fontStyle);
	}
    }
    private void OnDestroy()
    {
        // Clears slot 0 on destroy when it points to this light.
        if (player.GetComponent<IFASelf>().道具[0] == gameObject)
        {
            // The check keeps this from clearing a slot that another object has taken since.
            player.GetComponent<IFASelf>().道具[0] = null;
        }
    }
}
