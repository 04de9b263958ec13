/// Describes the possible states of the connection between the GVR Service and
/// the headset's controller.
public enum GvrConnectionState {
   /// Indicates there was a connecton error. The client library could not communicate with the
   /// GVR Service.
   Error = -1,
   /// Indicates the controller is not connected. GVR will constantly run an internal
   /// scanning procedure to detect controller devices, so the state may change to SCANNING
   /// automatically.
   Disconnected = 0,
   /// Indicates the GVR Service is scanning for a controller device. Note that not all
   /// controller providers support scanning, in which case this state will never be assigned.
   Scanning = 1,
   /// Indicates the controller is currently trying to establish a connection with a
   /// controller device.
   Connecting = 2,
   /// Indicates a controller device is connected and ready for use.
   /// In this state, listeners are receiving broadcasts of the controller
   /// state.
   Connected = 3
}
