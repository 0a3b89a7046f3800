// Stand-in for the Unity engine (UnityEngine): the plain components that the scripts use (audio,
// physics, navigation), keeping their state and printing what they play.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip sound) =>
            Console.WriteLine("sound " + sound?.name + " on " + gameObject.name + (mute || !enabled ? " (silent)" : ""));
    }

    public class Collider : Component
    {
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionZ = 8, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
    }

    /// <summary>
    /// With no navigation mesh here, the path is the straight line from the agent to the target.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public bool CalculatePath(Vector3 target, NavMeshPath path)
        {
            path.corners = new[] { transform.position, target };
            return true;
        }
    }
}
