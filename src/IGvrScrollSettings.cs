 /// @cond
 public interface IGvrScrollSettings {
   /// <summary>
   /// Read-only overrides for scroll inertia and deceleration rate.
   /// </summary>
   bool InertiaOverride { get; }
   float DecelerationRateOverride { get; }
 }
 /// @endcond
