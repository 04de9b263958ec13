 /// @cond
 /// Definitions for the GvrKeyboard system.
 public enum GvrKeyboardError {
   /// Unknown Error.
   UNKNOWN = 0,
   /// If the Keyboard Service is not connected or is otherwise unavailable.
   SERVICE_NOT_CONNECTED = 1,
   /// If the Keyboard was unable to find the required locale files.
   NO_LOCALES_FOUND = 2,
   /// If the Keyboard Service was unable to load the keyboard SDK.
   SDK_LOAD_FAILED = 3,
 }

 /// Input modes of the keyboard.
 public enum GvrKeyboardInputMode {
   /// Default text input.
   DEFAULT = 0,
   /// Numeric input.
   NUMERIC = 1,
 }

 /// @endcond
