// Stand-in for the Unity engine: the built-in components that the game's scripts use, holding only
// their settings. Nothing is drawn, heard or simulated; the host delivers physics messages itself.
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float farClipPlane = 1000;
    }

    public sealed class CanvasGroup : Component
    {
        float value = 1;

        /// <summary>
        /// Clamped to 0..1.
        /// </summary>
        public float alpha
        {
            get { return value; }
            set { this.value = Math.Clamp(value, 0, 1); }
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        float level = 1;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Clamped to 0..1.
        /// </summary>
        public float volume
        {
            get { return level; }
            set { level = Math.Clamp(value, 0, 1); }
        }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public sealed class MeshRenderer : Behaviour
    {
    }

    public class Collider : Behaviour
    {
    }

    public sealed class BoxCollider : Collider
    {
    }

    public sealed class Collision
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }

    public struct RaycastResult
    {
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }

    public interface IEventSystemHandler
    {
    }
}
