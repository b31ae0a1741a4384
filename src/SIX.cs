/*
 * Each frame, moves a UI element to this object's screen position plus offsets, and hides it while
 * that position is off screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SIX : MonoBehaviour
{
    public float xOffset, yOffset;
    public RectTransform recTransform;
    private void Update()
    {
        
        Vector2 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        // The x offset is divided by the camera's orthographic size, so xOffset 10 at size 5 gives
        // 2 pixels; yOffset is added unscaled.
        recTransform.position = screenPoint + new Vector2(xOffset / Camera.main.orthographicSize, yOffset);
        // The check uses the anchor's own screen point, before the offsets are added.
        if (screenPoint.x > Screen.width || screenPoint.x < 0 || screenPoint.y > Screen.height || screenPoint.y < 0)
        {
            recTransform.gameObject.SetActive(false);
        }
        else
        {
            recTransform.gameObject.SetActive(true);
        }
    }
}
