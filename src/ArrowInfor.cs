/*
 * Lets the player pick up or drop the item inside this trigger by pressing C. It keeps the
 * grandparent's IFASelf.道具 slots and its mItem total in step with each item's GetItem.get flag.
 * The trigger callbacks record which object is inside. Update toggles get, writes or clears that
 * item's slot, then sums m.kg over all slots. It also swaps the material of on when the one-shot
 * stayb or moveb flag is raised; recondStage raises stayb on each stage change.
 */
using UnityEngine;

public class ArrowInfor : MonoBehaviour {
    public GUIStyle fontStyle = new GUIStyle();
    public bool see;
    public string say;
    public GameObject it;
    public Material stay;
    public Material move;
    public GameObject on;
    public bool stayb;
    public bool moveb;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
    [System.Obsolete]
    void Update () {
        if (see == true && Input.GetKeyDown(KeyCode.C))
        {
            // Only objects carrying GetItem can be toggled; anything else in the trigger is
            // ignored.
            if (it != null && it.GetComponent<GetItem>() != null)
            {
                if (it.GetComponent<GetItem>().get == true)
                {
                    it.GetComponent<GetItem>().get = false;
                    // Item names map to slots 1 to 8, and slot 0 is left to KillLight. A name with
                    // no case still flips get but changes no slot.
                    switch (it.name)
                    {
                        case "水":
                            transform.parent.parent.GetComponent<IFASelf>().道具[1] = null;
                            break;
                        case "火":
                            transform.parent.parent.GetComponent<IFASelf>().道具[2] = null;
                            break;
                        case "雷":
                            transform.parent.parent.GetComponent<IFASelf>().道具[3] = null;
                            break;
                        case "太阳":
                            transform.parent.parent.GetComponent<IFASelf>().道具[4] = null;
                            break;
                        case "月亮":
                            transform.parent.parent.GetComponent<IFASelf>().道具[5] = null;
                            break;
                        case "冰":
                            transform.parent.parent.GetComponent<IFASelf>().道具[6] = null;
                            break;
                        case "叶":
                            transform.parent.parent.GetComponent<IFASelf>().道具[7] = null;
                            break;
                        case "仙":
                            transform.parent.parent.GetComponent<IFASelf>().道具[8] = null;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    it.GetComponent<GetItem>().get = true;
                    switch (it.name)
                    {
                        case "水":
                            // The slot stores the grandparent's child with the item's name, not
                            // the touched object, so such a child must exist for each name.
                            transform.parent.parent.GetComponent<IFASelf>().道具[1] = transform.parent.parent.FindChild(it.name).gameObject;
                            break;
                        case "火":
                            transform.parent.parent.GetComponent<IFASelf>().道具[2] = transform.parent.parent.FindChild(it.name).gameObject;
                            break;
                        case "雷":
                            transform.parent.parent.GetComponent<IFASelf>().道具[3] = transform.parent.parent.FindChild(it.name).gameObject;
                            break;
                        case "太阳":
                            transform.parent.parent.GetComponent<IFASelf>().道具[4] = transform.parent.parent.FindChild(it.name).gameObject;
                            break;
                        case "月亮":
                            transform.parent.parent.GetComponent<IFASelf>().道具[5] = transform.parent.parent.FindChild(it.name).gameObject;
                            break;
                        case "冰":
                            transform.parent.parent.GetComponent<IFASelf>().道具[6] = transform.parent.parent.FindChild(it.name).gameObject;
                            break;
                        case "叶":
                            transform.parent.parent.GetComponent<IFASelf>().道具[7] = transform.parent.parent.FindChild(it.name).gameObject;
                            break;
                        case "仙":
                            transform.parent.parent.GetComponent<IFASelf>().道具[8] = transform.parent.parent.FindChild(it.name).gameObject;
                            break;
                        default:
                            break;
                    }
                }
                // Weight is rebuilt from scratch: reset to 0, then every non-null slot from 0 to 8
                // adds its m.kg. So 道具 needs at least 9 entries and each filled slot needs an m
                // component. Example: items of 2 and 3 kg give mItem 5.
                transform.parent.parent.GetComponent<IFASelf>().mItem = 0;
                for (int i = 0; i < 9; i++)//计算体重
                {
                    if (transform.parent.parent.GetComponent<IFASelf>().道具[i] != null)
                    {
                        transform.parent.parent.GetComponent<IFASelf>().mItem += transform.parent.parent.GetComponent<IFASelf>().道具[i].GetComponent<m>().kg;
                    }
                }
            }
        }
        if (stayb)
        {
            // stayb and moveb are cleared after one use. If both are raised in the same frame, the
            // move material is applied last and stays.
            on.GetComponent<Renderer>().material = stay;
            stayb = false;
        }
        if (moveb)
        {
            on.GetComponent<Renderer>().material = move;
            moveb = false;
        }
    }
    private void OnTriggerEnter(Collider other)//碰撞箱
    {
        see = true;
        // Only the latest entering object is kept, and any exit clears it, even if another object
        // is still inside.
        it = other.gameObject;
    }
    private void OnTriggerExit(Collider other)
    {
        see = false;
        it = null;
    }
    private void OnGUI()
    {
    }
}
