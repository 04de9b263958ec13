using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

 /// @cond
 /// Controls the GvrPointerInputModule raycasting logic.
 /// Encapsulates the event system related logic.
 public interface IGvrInputModuleController {
   /// <summary>
   /// Both are get-only: callers can use the event system and the list but cannot replace either.
   /// </summary>
   EventSystem eventSystem { get; }
   /// <summary>
   /// The list itself can still be filled and cleared through this getter.
   /// </summary>
   List<RaycastResult> RaycastResultCache { get; }

   /// Determines whether the pointer should be active on this frame.
   /// When false, the pointer will not raycast and will not handle events.
   bool ShouldActivate();

   /// Called when the input module is deactived.
   void Deactivate();

   /// Finds the shared parent between two game objects.  If there is no shared parent, this should
   /// return null.
   GameObject FindCommonRoot(GameObject g1, GameObject g2);

   /// Return a cached and reset event data.
   BaseEventData GetBaseEventData();

   /// Selects the nearest ray cast result based on the distance of the hit for
   /// all ray casts that are againsts gaze pointers.  Also sets the currently
   /// active gaze raycaster.
   RaycastResult FindFirstRaycast(List<RaycastResult> candidates);
 }
 /// @endcond
