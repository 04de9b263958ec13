using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public static MusicPlayer instance;
    void Start()
    {
        // Destroys the previous instance's GameObject, so its music stops. DontDestroyOnLoad
        // keeps this one across scene loads.
        if (instance != null)
            Destroy(instance.gameObject);
        instance = this;
        DontDestroyOnLoad(this);
    }

}
