// Stand-in for UnityEngine's Canvas (Unity is not on this machine): a screen-space overlay canvas.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        internal override void OnAddedInternal() { Fit(); }

        void Fit()
        {
            if (gameObject == null) return;
            RectTransform rt = transform as RectTransform;
            if (rt == null) rt = gameObject.AddComponent<RectTransform>();
            if (rt == null) return;
            rt.sizeDeltaValue = new Vector2(Screen.width, Screen.height);
            rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        }
    }
}
