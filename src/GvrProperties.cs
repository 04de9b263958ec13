 /// @cond
 // Specifies the type of a recenter event.
 public enum GvrRecenterEventType {
   // Unknown recenter type.
   Invalid = -1,
   // The recenter type corresponding to a restart of the head tracker.
   // Apps can expect to receive a head tracker restart event when the app in
   // which the head tracker was started either surrenders or acquires
   // ownership of the head tracker. Restart recenters do not have orientation
   // information associated with them, so apps are expected to determine the
   // appropriate orientation correction. Apps can ignore head tracker restart
   // events if they choose to have a single, stable reference frame across
   // multiple apps.
   RecenterEventRestart = 1,
   // The recenter type corresponding to the alignment of the head tracker.
   // Apps can expect to receive a head tracker aligned event when the app
   // pauses. Align events do have orientation information associated with
   // them, so apps will not need to compute an orientation correction. Apps
   // can ignore align events if they choose to maintain the last calculated
   // correction across app launches.
   RecenterEventAligned = 2,
 }

 // Specifies various flags that can be received as part of a recenter event.
 public enum GvrRecenterFlags {
   // Empty flag set.
   None = 0,
 }

 // Specifies the type of a safety region event.
 public enum GvrSafetyRegionType {
   // Unknown safety type event.
   None = 0,
   // Safety region type is an axis-aligned vertical cylinder centered at the
   // starting position of the head tracker. Users are required to stay within
   // the boundaries of a cylinder of 1/2 meter inner radius for 3DOF and 3/4
   // meter inner radius for 6DOF.
   Cylinder = 1,
 }
 /// @endcond
