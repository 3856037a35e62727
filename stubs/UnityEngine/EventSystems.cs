// Stand-in of the Unity engine (UnityEngine.EventSystems): only what SteamDWDLL calls.
// No pointer here: the handlers are called only by whoever invokes them.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

    public class PointerEventData { }
}
