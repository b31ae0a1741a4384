/*
 * Drags this object across layer 4 surfaces. Each ray from the main camera through the mouse gives
 * a hit point, and the object follows that point at the offset taken when the drag began.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class shumove : MonoBehaviour, IBeginDragHandler, IDragHandler
{
    Vector3 offset;                                                                                                                 //鼠标与物体的距离
    LayerMask layerMask;
    public void OnBeginDrag(PointerEventData eventData)
    {
        layerMask = 1 << 4;                                                                                                        //只对照射出去的射线搜索Layer为4的    
        RaycastHit Hit;
        // If this ray misses, offset keeps its last value, which is zero before any hit.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out Hit, Mathf.Infinity, layerMask))           //发出射线
        {
            offset = transform.position - Hit.point;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        RaycastHit touch;
        // Uses the mask set in OnBeginDrag; if the ray misses, the object stays where it is.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out touch, Mathf.Infinity, layerMask))          //发出射线
        {
            transform.position = touch.point+offset;
        }
    }
}
