// Plain stand-in for the Unity engine: the built-in components the scripts get, and the inspector
// attributes. Collisions and triggers come from the host as messages.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    // Plays nothing; prints that it plays.
    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine(gameObject.name + " plays");
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

// Named by a using only.
namespace UnityEngine.SceneManagement
{
}
