// Stand-in for UnityEngine's RectTransform and RectTransformUtility (Unity is not on this machine).
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        internal Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
        internal Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
        internal Vector2 pivotValue = new Vector2(0.5f, 0.5f);
        internal Vector2 sizeDeltaValue = new Vector2(100f, 100f);

        /// <summary>
        /// Returns localPosition's x and y and cannot be set; Unity measures from the anchor
        /// reference point, so the two agree only when that point sits on the parent's pivot.
        /// </summary>
        public Vector2 anchoredPosition { get { Vector3 p = localPosition; return new Vector2(p.x, p.y); } }

        public Rect rect
        {
            get
            {
                float w = sizeDeltaValue.x, h = sizeDeltaValue.y;
                RectTransform p = parent as RectTransform;
                if (p != null)
                {
                    Rect pr = p.rect;
                    w += (anchorMaxValue.x - anchorMinValue.x) * pr.width;
                    h += (anchorMaxValue.y - anchorMinValue.y) * pr.height;
                }
                return new Rect(-pivotValue.x * w, -pivotValue.y * h, w, h);
            }
        }
    }

    public sealed class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(0f, 0f, 0f);
            Vector3 origin, dir;
            if (cam != null)
            {
                Ray ray = cam.ScreenPointToRay(new Vector3(screenPoint.x, screenPoint.y, 0f));
                origin = ray.origin; dir = ray.direction;
            }
            else
            {
                origin = new Vector3(screenPoint.x, screenPoint.y, -100f);
                dir = new Vector3(0f, 0f, 1f);
            }
            Vector3 n = rect.rotation * new Vector3(0f, 0f, -1f);
            Vector3 p = rect.position;
            float dn = n.x * dir.x + n.y * dir.y + n.z * dir.z;
            if (System.Math.Abs(dn) < 1e-6f) return false;
            float t = (n.x * (p.x - origin.x) + n.y * (p.y - origin.y) + n.z * (p.z - origin.z)) / dn;
            if (t < 0f) return false;
            worldPoint = new Vector3(origin.x + dir.x * t, origin.y + dir.y * t, origin.z + dir.z * t);
            return true;
        }
    }
}
