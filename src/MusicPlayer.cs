using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public static MusicPlayer instance;
    void Start()
    {
        // Destroys only the previous instance's component, not its GameObject. DontDestroyOnLoad
        // keeps this one across scene loads.
        Destroy(instance);
        instance = this;
        DontDestroyOnLoad(this);
    }

}
