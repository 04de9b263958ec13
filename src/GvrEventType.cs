using UnityEngine;

/// Represents the types of event types that can be received.
public enum GvrEventType {
  /// Invalid/Unknown event.
  /// @note Never returned by any API method.
  Invalid = -1,
  /// Recenter event.
  Recenter = 1,
  /// Safety Region exited.
  SafetyRegionExit = 2,
  /// Safety Region entered.
  SafetyRegionEnter = 3
}
