namespace Gvr.Internal {
  /// <summary>
  /// ReadState fills a caller-owned state object instead of returning a new one.
  /// </summary>
  internal interface IControllerProvider {
    bool SupportsBatteryStatus {get;}
    void OnPause();
    void OnResume();
    // Gets the state of a controller. Only copies as much state as is known at the time
    // of the call, but does not wait for fresh data.
    void ReadState(ControllerState outState);
  }
}
