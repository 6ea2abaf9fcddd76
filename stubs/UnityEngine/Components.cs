// Stand-in for the engine: camera, sound, particles, colliders, renderers and canvas, written from
// what the game's scripts call. No picture or sound is made: a started sound or effect only turns
// isPlaying true.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The active object tagged "MainCamera" that has a Camera.</summary>
        public static Camera main => World.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>A plain perspective mapping: 60 degrees of vertical field of view, the screen's
        /// aspect, the point at depth z in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = (float)Math.Tan(Math.PI / 6) * position.z;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            var local = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class AudioClip : Object { }

    public class Material : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void PlayDelayed(float delay) => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;

        /// <summary>Starts the clip on a new object "One shot audio" at the point.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var source = new GameObject("One shot audio").AddComponent<AudioSource>();
            source.transform.position = position;
            source.clip = clip;
            source.Play();
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    /// <summary>Its bounds are a box centred on its object, of the size that the host sets.</summary>
    public class Collider : Behaviour
    {
        internal Vector3 size;
        public Bounds bounds => new Bounds { center = transform.position, size = size };
    }

    public class Renderer : Behaviour
    {
        internal Vector3 size;
        public Material material;
        public Bounds bounds => new Bounds { center = transform.position, size = size };
    }

    public class Canvas : Behaviour { }
}
