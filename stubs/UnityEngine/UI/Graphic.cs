// Stand-in for UnityEngine.UI's Graphic, MaskableGraphic, Text and Image (Unity is not on this machine).
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UnityEngine.EventSystems.UIBehaviour
    {
        [SerializeField] Color m_Color = new Color(1f, 1f, 1f, 1f);
        /// <summary>
        /// Only stores the color; Unity also marks the graphic for redraw.
        /// </summary>
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = string.IsNullOrEmpty(value) ? "" : value; }
        }
    }

    public class Image : MaskableGraphic
    {
    }
}
