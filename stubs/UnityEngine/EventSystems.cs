// Stand-in for UnityEngine.EventSystems: the pointer handler interfaces that the Player's click and
// drag commands call on UI objects, the event data they pass, and the scene's EventSystem, which
// tells whether the pointer is on a UI object (the Player says so while it clicks or drags one).
using StandIn;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        void OnEnable() { current = this; }

        void OnDisable() { if (current == this) current = null; }

        public bool IsPointerOverGameObject() { return Engine.Mouse.overUI; }
    }

    public interface IEventSystemHandler { }

    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 delta;
        public GameObject pointerPress;
    }
}
