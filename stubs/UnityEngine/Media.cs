// Stand-in for the Unity engine: cameras, lights, animators, sound, sprites and trigger colliders.
// Nothing is drawn or heard: a sound that starts or stops prints a line.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>Of the enabled cameras, the one with the highest depth is shown.</summary>
        public float depth;

        /// <summary>The first enabled camera of an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var camera in Object.FindObjectsOfType<Camera>())
                    if (camera.enabled && camera.gameObject.tag == "MainCamera") return camera;
                return null;
            }
        }
    }

    public class Light : Behaviour { }

    public class Animator : Behaviour { }

    public class AudioClip : Object
    {
        /// <summary>Seconds; a source that does not loop stops playing after it.</summary>
        public float length = 1;

        public AudioClip(string name) => this.name = name;
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        bool playing, paused;
        double started;

        public AudioClip clip;
        public float pitch = 1;
        public bool loop;

        public bool isPlaying => playing && (loop || clip == null || Time.now < started + clip.length);

        public void Play()
        {
            paused = false;
            playing = true;
            started = Time.now;
            Report("plays");
        }

        public void Stop()
        {
            if (isPlaying) Report("stops");
            playing = paused = false;
        }

        public void Pause()
        {
            if (!isPlaying) return;
            Report("stops");
            playing = false;
            paused = true;
            started = Time.now - started;
        }

        public void UnPause()
        {
            if (!paused) return;
            paused = false;
            playing = true;
            started = Time.now - started;
            Report("plays");
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"sound: One shot audio plays {clip.name} at {position}");

        void Report(string what) => Console.WriteLine($"sound: {gameObject?.name} {what} {clip?.name}");
    }

    /// <summary>A sphere round the object's position; objects whose spheres overlap trigger each other.</summary>
    public class Collider : Component
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal bool Touches(Collider other) => Vector3.Distance(transform.position + center, other.transform.position + other.center) < radius + other.radius;
    }
}
