// Stand-in for UnityEngine.EventSystems (event data, handler interfaces, UIBehaviour) plus the host's EventSystem driver (Unity is not on this machine).
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public Vector2 position { get; set; }
        public InputButton button { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public static class EventSystemHost
    {
        static List<T> Handlers<T>(GameObject go) where T : class
        {
            var list = new List<T>();
            if (go == null || !go.activeInHierarchy) return list;
            foreach (var c in go.GetComponents<Component>())
            {
                if (!(c is T h)) continue;
                if (c is Behaviour b && !b.isActiveAndEnabled) continue;
                list.Add(h);
            }
            return list;
        }

        static GameObject HandlerObject<T>(GameObject go) where T : class
        {
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Count > 0) return t.gameObject;
            return null;
        }

        static void Run<T>(GameObject target, Action<T> call) where T : class
        {
            foreach (var h in Handlers<T>(target))
            {
                // Writes a handler's exception to the console, where Unity's event system logs it
                // with Debug.LogException; the remaining handlers still run.
                try { call(h); }
                catch (Exception e) { Console.WriteLine(e); }
            }
        }

        static PointerEventData Data(Vector2 at, PointerEventData.InputButton button)
        {
            return new PointerEventData { position = at, button = button };
        }

        public static void Click(GameObject go, PointerEventData.InputButton button)
        {
            // Uses no raycast: the pointer position is the object's transform position, and the
            // handlers are looked up from the object and its parents.
            Vector2 at = go != null ? (Vector2)go.transform.position : new Vector2(0f, 0f);
            var data = Data(at, button);
            GameObject down = HandlerObject<IPointerDownHandler>(go);
            Run<IPointerDownHandler>(down, h => h.OnPointerDown(data));
            GameObject press = down ?? HandlerObject<IPointerClickHandler>(go);
            Run<IPointerUpHandler>(press, h => h.OnPointerUp(data));
            if (press != null && press == HandlerObject<IPointerClickHandler>(go))
                Run<IPointerClickHandler>(press, h => h.OnPointerClick(data));
        }

        public static void Drag(GameObject go, Vector2 from, Vector2 to, int steps, Action<Vector2> onStep = null)
        {
            if (steps < 1) steps = 1;
            var data = Data(from, PointerEventData.InputButton.Left);
            onStep?.Invoke(from);
            GameObject down = HandlerObject<IPointerDownHandler>(go);
            Run<IPointerDownHandler>(down, h => h.OnPointerDown(data));
            GameObject drag = HandlerObject<IDragHandler>(go);
            // Sends begin-drag at once, before any movement, unlike Unity, which sends it only
            // after the pointer passes the drag threshold.
            if (drag != null) Run<IBeginDragHandler>(drag, h => h.OnBeginDrag(data));
            for (int i = 1; i <= steps; i++)
            {
                float k = (float)i / steps;
                Vector2 p = new Vector2(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k);
                data.position = p;
                onStep?.Invoke(p);
                if (drag != null) Run<IDragHandler>(drag, h => h.OnDrag(data));
            }
            Run<IPointerUpHandler>(down, h => h.OnPointerUp(data));
            if (drag != null) Run<IEndDragHandler>(drag, h => h.OnEndDrag(data));
        }
    }
}
