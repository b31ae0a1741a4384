// Stand-in for UnityEngine.Camera (Unity is not on this machine): projection maths for a 1920x1080 screen.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public int cullingMask = -1;
        public DepthTextureMode depthTextureMode;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
        /// <summary>
        /// Aspect is always computed from the pixel size in this stub and cannot be set, unlike
        /// Unity, where a set aspect overrides the screen ratio.
        /// </summary>
        public float aspect { get { return (float)pixelWidth / pixelHeight; } }
        public int pixelWidth { get { return Mathf.RoundToInt(Screen.width * rect.width); } }
        public int pixelHeight { get { return Mathf.RoundToInt(Screen.height * rect.height); } }

        float HalfH(float z) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z; }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var c = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hh = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * c.z;
            float hw = hh * aspect;
            return new Vector3(c.x / hw * 0.5f + 0.5f, c.y / hh * 0.5f + 0.5f, c.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = WorldToViewportPoint(p);
            return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            return new Vector3((p.x / Screen.width - rect.x) / rect.width, (p.y / Screen.height - rect.y) / rect.height, p.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hh = HalfH(v.z), hw = hh * aspect;
            return transform.position + transform.rotation * new Vector3((v.x * 2f - 1f) * hw, (v.y * 2f - 1f) * hh, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
        public Ray ViewportPointToRay(Vector3 v)
        {
            float nx = v.x * 2f - 1f, ny = v.y * 2f - 1f;
            if (orthographic)
            {
                var o = transform.position + transform.rotation * new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, nearClipPlane);
                return new Ray(o, transform.forward);
            }
            float th = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            var d = new Vector3(nx * th * aspect, ny * th, 1f);
            var origin = transform.position + transform.rotation * (d * nearClipPlane);
            return new Ray(origin, transform.rotation * d.normalized);
        }
        public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(ScreenToViewportPoint(p)); }
    }
}
