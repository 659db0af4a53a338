// Stand-in for the Unity engine's physics, audio and asset types that the game's scripts use. No
// physics runs: the host sets velocities and wheel rpm and delivers triggers and collisions.
// Sounds and assets are names: playing a sound writes the clip's name to standard output.
using System;

namespace UnityEngine
{
    public enum ForceMode
    {
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.VelocityChange)
                velocity = velocity + force;
        }
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
        public float steerAngle;
        public float motorTorque;
        public float brakeTorque;
        public float radius = 0.5f;
        public float rpm;
    }

    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AnimationClip : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;

        public void Play()
        {
            Console.WriteLine("sound " + clip?.name);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("sound " + clip?.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Resources
    {
        /// <summary>A blank placeholder texture with the asked name.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            return new Texture { name = path };
        }
    }
}
