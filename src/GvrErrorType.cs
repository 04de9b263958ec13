/// Defines the error codes that can be received via GvrControllerInput.OnControllerErrorEvent
/// or GvrCalls.GetLastError.
public enum GvrErrorType {
  /// <summary>
  /// Values are not contiguous: 1 is unassigned and later codes start at 1000000. Casting an
  /// arbitrary int can therefore give an unnamed value.
  /// </summary>
  None = 0,
  // 1 is reserved for GVR_ERROR_API_NOT_INITIALIZED
  /// Service controller creation failed.
  ControllerCreateFailed = 2,
  /// IMU buffer doesn't have sufficient data to provide a new pose.
  /// Common causes:
  /// - t_now is close to the epoch
  /// - Sensors are not operating properly
  /// - Data has not been provided for a while because the sensors are idle
  NoFrameAavilable = 3,
  /// Indicates an event is not available.
  /// Events are reserved for notifications from non-direct system, like head tracker safety.
  /// @version 1.0.0
  NoEventAvailable = 1000000,
  /// Indicates the requested property is not available on the current provider, or the headset
  /// currently in use.
  NoPropertyAvailable = 1000001
}
