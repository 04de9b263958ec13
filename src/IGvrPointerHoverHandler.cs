using UnityEngine;
using UnityEngine.EventSystems;

 /// @cond
 /// Interface GvrPointerHoverHandler
 /// For messages sent by PointerInputModule's HandlePointerExitAndEnter.
 public interface IGvrPointerHoverHandler : IEventSystemHandler {
   /// Called when a pointer is hovering over a GameObject.
   void OnGvrPointerHover(PointerEventData eventData);
 }
 /// @endcond
