// Stand-ins for the Google VR SDK types that the game's Gvr declarations name and nothing here
// supplies. No member of them is called, so they stay empty.
public class GvrBaseArmModel
{
}

namespace Gvr.Internal
{
    internal struct HeadsetState
    {
    }

    internal class ControllerState
    {
    }
}
