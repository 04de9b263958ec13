/*
 * Declares numeric feature, property-type and recenter-flag enums, and the internal interface that
 * headset providers implement. Its query methods write results through ref parameters.
 */
using UnityEngine;

namespace Gvr.Internal {
  // Enumerates known features.
  enum gvr_feature {
    HeadPose6dof = 3
  }

  // Enumerates known property types.
  enum gvr_property_type {
    TrackingFloorHeight = 1,
    RecenterTransform = 2,
    SafetyRegion = 3,
    SafetyCylinderInnerRadius = 4,
    SafetyCylinderOuterRadius = 5
  }

  // Recenter event flags.
  enum gvr_recenter_flags {
    None = 0
  }

  /// <summary>
  /// Each provider supplies positional tracking support, event polling and the floor, recenter and
  /// safety-region queries.
  /// </summary>
  internal interface IHeadsetProvider {
    bool SupportsPositionalTracking { get; }
    // Polls for events in events
    void PollEventState(ref HeadsetState outState);
    bool TryGetFloorHeight(ref float floorHeight);
    bool TryGetRecenterTransform(ref Vector3 position, ref Quaternion rotation);
    bool TryGetSafetyRegionType(ref GvrSafetyRegionType safetyType);
    bool TryGetSafetyCylinderInnerRadius(ref float innerRadius);
    bool TryGetSafetyCylinderOuterRadius(ref float outerRadius);
  }
}
