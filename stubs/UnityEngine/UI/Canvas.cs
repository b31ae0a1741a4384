// Stand-in for UnityEngine's Canvas and RenderMode (Unity is not on this machine).
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        internal RenderMode renderModeValue = RenderMode.ScreenSpaceOverlay;

        public RenderMode renderMode
        {
            get { return renderModeValue; }
            set { renderModeValue = value; Fit(); }
        }

        internal override void OnAddedInternal() { Fit(); }

        void Fit()
        {
            if (renderModeValue != RenderMode.ScreenSpaceOverlay || gameObject == null) return;
            RectTransform rt = transform as RectTransform;
            if (rt == null) rt = gameObject.AddComponent<RectTransform>();
            if (rt == null) return;
            rt.sizeDelta = new Vector2(Screen.width, Screen.height);
            rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        }
    }
}
