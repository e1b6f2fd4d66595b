// Stand-in for the Unity engine: assets and the components that the scripts use. Nothing is drawn
// or heard: each keeps the state that the scripts set, for the host to show.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Collider2D : Component { }

    public class Collision2D { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();
    }

    /// <summary>Moves its object by its velocity each frame; nothing else is simulated.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class WheelJoint2D : Component
    {
        public JointMotor2D motor;
    }

    public class Animation : Component
    {
        public string playing;
        public void Play(string animation = "default") => playing = animation;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, isPlaying;
        public AudioClip lastPlayed;

        public void Play() { isPlaying = true; lastPlayed = clip; }
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
    }

    public class RectTransform : Transform { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Component
    {
        public Image image => GetComponent<Image>();
    }

    public class Slider : Component
    {
        public float value;
    }
}
