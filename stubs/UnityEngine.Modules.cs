// Stand-in for Unity's scene management, UI, timeline and navmesh: only the members called.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string sceneName;
        // Set by the host: builds the named scene's objects, as Unity loads a scene file.
        public static Action<string> builder;
        internal static string pending;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused,
        Playing
    }

    public class PlayableDirector : Behaviour
    {
        public PlayState state = PlayState.Playing;

        public void Pause()
        {
            state = PlayState.Paused;
        }
    }
}

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        // The navmesh is a plain flat ground at y = 0.
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
            return Math.Abs(sourcePosition.y) <= maxDistance;
        }
    }

    // Paths are found at once; the stand-in does not move the agent.
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public float speed = 3.5f;
        bool hasPath;
        public bool pathPending => false;
        public Vector3 desiredVelocity => hasPath ? (destination - transform.position).normalized * speed : Vector3.zero;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }
    }
}
