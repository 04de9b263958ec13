using UnityEngine;
using UnityEngine.EventSystems;

 /// @cond
 /// Controls pointer-related behavior based on an arm model.
 public interface IGvrArmModelReceiver {
   /// The controller's arm model. This provides arm model data for the pointer controller to use
   /// when determining its expected pointer position and orientation.
   GvrBaseArmModel ArmModel {
     // Has a setter, so the arm model can be replaced after the receiver exists.
     get;
     set;
   }
 }
 /// @endcond
