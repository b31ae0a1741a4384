/*
 * Drags a UI element with the pointer and clamps it on screen every frame; dropping it near one of
 * four spots writes a tag into Canvas/InputField. OnEndDrag picks a prefix by quadrant, saves the
 * field's text in a and raises t. The next Update then writes a + zb + a space, where zb joins b1,
 * b2 and b3. While dragging, the image snowch is blue whenever the element is near a spot.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



public class uimove : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private Vector3 offset;                                                                                                                 //鼠标与物体的距离
    
    public bool t;
    RectTransform rt;
    Vector3 pos;

    float minWidth;
    float maxWidth;
    float minHeight;
    float maxHeight;
    float rangeX;
    float rangeY;
    public float _intensity = 3.0f;
    
    public bool isrange;
    public string zb;
    public string b1;
    public string b2;
    public string b3;
    public string a;


    private void Update()
    {
        

        DragRangeLimit();
        zb = b1 + b2 + b3;
        // Clearing t first makes the write happen once per drop. Example: saved text "D D " with
        // b1 "B(" and empty b2 and b3 gives "D D B( ".
        if (t == true)
        {
            t = false;
            GameObject.Find("Canvas/InputField").GetComponent<InputField>().text = a + zb+" ";
        }
    }

    void Start()
    {

        rt = GetComponent<RectTransform>();
        pos = rt.position;
        // The margins are read only once here, so later changes to the screen or rect size do not
        // move the clamp limits.
        minWidth = rt.rect.width / 2;
        maxWidth = Screen.width - rt.rect.width / 2;
        minHeight = rt.rect.height / 2;
        maxHeight = Screen.height - rt.rect.height / 2;

    }



    void DragRangeLimit()
    {
        rangeX = Mathf.Clamp(rt.position.x, minWidth, maxWidth);
        rangeY = Mathf.Clamp(rt.position.y, minHeight, maxHeight);
        rt.position = new Vector3(rangeX, rangeY, 0);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // A null camera maps the point as on a screen-space overlay canvas; if the mapping fails,
        // the last offset is kept.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, null, out Vector3 globalMousePos))
        {
            offset = rt.position - globalMousePos;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetDraggedPosition(eventData);
        // Near a spot means (|x|-45)² + (|y|-45)² < 250 on the anchored position, which is within
        // about 15.8 units of (±45, ±45). For example, (50, 40) gives 25 + 25 = 50.
        if ((Mathf.Pow(Mathf.Abs(GetComponent<RectTransform>().anchoredPosition.x) - 45, 2) + Mathf.Pow(Mathf.Abs(GetComponent<RectTransform>().anchoredPosition.y) - 45, 2)) < 250)
        {
            GameObject.Find("snowch").GetComponent<Image>().color = Color.blue;
        }
        else
        {
            GameObject.Find("snowch").GetComponent<Image>().color = Color.white;
        }
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        if ((Mathf.Pow((Mathf.Abs(GetComponent<RectTransform>().anchoredPosition.x)) - 45, 2) + Mathf.Pow(Mathf.Abs(GetComponent<RectTransform>().anchoredPosition.y) - 45, 2)) < 250)
        {
            isrange = true;
        }
        if (isrange)
        {
            isrange = false;
            a = GameObject.Find("Canvas/InputField").GetComponent<InputField>().text;
            // When x and y are both positive, the prefix is B( and abc's material is tinted; a
            // zero coordinate never passes the distance test.
            if (GetComponent<RectTransform>().anchoredPosition.x > 0 && GetComponent<RectTransform>().anchoredPosition.y > 0)
            {
                GameObject.Find("abc").GetComponent<Renderer>().material.color = new Color(236f / 255f, 0f / 255f, 140f / 255f, 127f / 255f);
                b1 = "B(";
                t = true;
            }
            else if (GetComponent<RectTransform>().anchoredPosition.x > 0 && GetComponent<RectTransform>().anchoredPosition.y < 0)
            {
                b1 = "M(";
                t = true;
            }
            else if (GetComponent<RectTransform>().anchoredPosition.x < 0 && GetComponent<RectTransform>().anchoredPosition.y > 0)
            {
                b1 = "V(";
                t = true;
            }
            else if (GetComponent<RectTransform>().anchoredPosition.x < 0 && GetComponent<RectTransform>().anchoredPosition.y < 0)
            {
                b1 = "N(";
                t = true;
            }




        }
    }


    private void SetDraggedPosition(PointerEventData eventData)
    {

        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, null, out Vector3 globalMousePos))
        {
            rt.position = offset + globalMousePos;
        }

    }







}
