// Stand-in for the Unity engine's built-in components that the game's scripts call: 2D physics
// (Collider2D, Rigidbody2D, Collision2D, ContactPoint2D, no collision solving), AudioSource,
// AudioClip, ParticleSystem and SpriteRenderer. They keep what is done to them for the host to read.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public ContactPoint2D[] contacts { get; internal set; }
    }

    // Keeps the force and torque applied to it; the host reads them.
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1f;
        [NonSerialized] public Vector2 appliedForce;
        [NonSerialized] public float appliedTorque;

        public void AddForce(Vector2 force)
        {
            appliedForce += force;
        }

        public void AddTorque(float torque)
        {
            appliedTorque += torque;
        }
    }

    public class AudioClip : Object
    {
    }

    // Counts what PlayOneShot played.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        [NonSerialized] public int playCount;

        public void PlayOneShot(AudioClip clip)
        {
            playCount++;
        }
    }

    // Keeps whether it plays.
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        [NonSerialized] public bool isPlaying;

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float duration
            {
                get { return system.duration; }
            }
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}
