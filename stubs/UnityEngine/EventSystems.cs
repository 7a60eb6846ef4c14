// Stand-in for UnityEngine.EventSystems: the pointer handler interfaces that the Player's click and
// drag commands call on UI objects, and the event data they pass.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }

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
