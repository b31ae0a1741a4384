using UnityEngine;
using UnityEngine.UI;

public class SIX : MonoBehaviour
{
    public float xOffset, yOffset;
    public RectTransform recTransform;
    private void Update()
    {
        
        Vector2 six = Camera.main.WorldToScreenPoint(transform.position);
        recTransform.position = six + new Vector2(xOffset / Camera.main.orthographicSize, yOffset);
        // The check uses the anchor's own screen point, before the offsets are added.
        if (six.x > Screen.width || six.x < 0 || six.y > Screen.height || six.y < 0)
        {
            recTransform.gameObject.SetActive(false);
        }
        else
        {
            recTransform.gameObject.SetActive(true);
        }
    }
}
