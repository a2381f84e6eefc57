// Stand-in for the Unity engine, which is the host and is not rebuilt: only the members that the
// game and the example call. Engine.Frame is the engine's loop; the math is System.Numerics'.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using Numerics = System.Numerics;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    // Work the engine finishes on the next frame, such as an ad that has been played.
    public static Action nextFrame;

    public static void Frame()
    {
        var queued = nextFrame;
        nextFrame = null;
        queued?.Invoke();
        Begin();
        foreach (var script in Scripts())
        {
            Call(script, "Update");
        }
        if (SceneManager.pending != null)
        {
            Load(SceneManager.pending);
        }
    }

    // Unloads every object of the scene, has the host build the named one, and starts its scripts.
    public static void Load(string scene)
    {
        // Old objects are dropped without OnDisable or OnDestroy, unlike Unity, which calls both
        // on a scene's scripts when the scene unloads.
        objects.Clear();
        SceneManager.pending = null;
        SceneManager.sceneName = scene;
        SceneManager.builder?.Invoke(scene);
        Begin();
    }

    // OnEnable and Start once for each enabled script on an active object.
    static void Begin()
    {
        // Awake is never called here, unlike Unity, which calls it before OnEnable.
        foreach (var script in Scripts().Where(s => !s.started))
        {
            script.started = true;
            // OnEnable runs only this once, together with Start. Unity calls it again each time a
            // script or its object is re-enabled, but SetActive here calls nothing.
            Call(script, "OnEnable");
            Call(script, "Start");
        }
    }

    static List<MonoBehaviour> Scripts()
    {
        return objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>()
            .Where(s => s.enabled).ToList();
    }

    static void Call(MonoBehaviour script, string message)
    {
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }
}

public class Object
{
    public string name;

    public static T FindObjectOfType<T>() where T : Object
    {
        return (T)FindObjectOfType(typeof(T));
    }

    public static Object FindObjectOfType(Type type)
    {
        return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components)
            .FirstOrDefault(c => type.IsInstanceOfType(c) && !(c is Behaviour b && !b.enabled));
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this, name = name };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public static GameObject FindWithTag(string tag)
    {
        return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public static void print(object message)
    {
        Debug.Log(message);
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 forward => rotation * Vector3.forward;

    public void Translate(Vector3 translation)
    {
        position = position + rotation * translation;
    }

    public void LookAt(Transform target)
    {
        var direction = Numerics.Vector3.Normalize((target.position - position).N);
        rotation = new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(Numerics.Matrix4x4.CreateWorld(Numerics.Vector3.Zero, -direction, Numerics.Vector3.UnitY)));
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    internal Vector3(Numerics.Vector3 v) : this(v.X, v.Y, v.Z)
    {
    }

    internal Numerics.Vector3 N => new Numerics.Vector3(x, y, z);
    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => N.Length();
    public Vector3 normalized => magnitude < 1e-5f ? zero : new Vector3(Numerics.Vector3.Normalize(N));

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.N + b.N);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.N - b.N);
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return new Vector3(a.N * d);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(Numerics.Vector3.Lerp(a.N, b.N, Math.Clamp(t, 0, 1)));
    }

    public override string ToString()
    {
        return $"({x:0.##}, {y:0.##}, {z:0.##})";
    }
}

public struct Vector2
{
    public float x, y;

    public static Vector2 right => new Vector2 { x = 1 };

    public static Vector2 operator *(Vector2 a, float d)
    {
        return new Vector2 { x = a.x * d, y = a.y * d };
    }

    public static Vector2 operator -(Vector2 a)
    {
        return a * -1;
    }

    public static implicit operator Vector3(Vector2 v)
    {
        return new Vector3(v.x, v.y, 0);
    }
}

public struct Quaternion
{
    Numerics.Quaternion q;

    internal Quaternion(Numerics.Quaternion q)
    {
        this.q = q;
    }

    public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        return new Quaternion(Numerics.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0, 1)));
    }

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        return new Vector3(Numerics.Vector3.Transform(point.N, rotation.q));
    }
}

public static class Time
{
    /// <summary>
    /// Fixed at 1/60 s here, unlike Unity, which measures each frame, so N frames always cover N/60
    /// seconds.
    /// </summary>
    public static float deltaTime = 1f / 60;
}

public static class QualitySettings
{
    static int level;

    public static int GetQualityLevel()
    {
        return level;
    }

    public static void SetQualityLevel(int index, bool applyExpensiveChanges)
    {
        level = index;
    }
}

public static class SleepTimeout
{
    public const int NeverSleep = -1;
}

public static class Screen
{
    public static int sleepTimeout;
}

public static class AudioListener
{
    public static float volume = 1;
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop;
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
    }

    /// <summary>
    /// Plays nothing here, unlike Unity, which plays the clip once.
    /// </summary>
    public void PlayOneShot(AudioClip shot)
    {
    }
}

public class Collider : Component
{
}

public static class Physics
{
    public static Collider[] OverlapSphere(Vector3 position, float radius)
    {
        // Checks only each object's position against the radius and only its first Collider,
        // unlike Unity, which tests each collider's shape.
        return Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider>())
            .Where(c => c != null && (c.transform.position - position).magnitude <= radius).ToArray();
    }
}

public class Animator : Behaviour
{
    Dictionary<string, bool> bools = new Dictionary<string, bool>();

    public void SetBool(string name, bool value)
    {
        bools[name] = value;
    }

    public bool GetBool(string name)
    {
        return bools.GetValueOrDefault(name);
    }
}

public static class Random
{
    static System.Random random = new System.Random();

    public static Vector3 insideUnitSphere
    {
        get
        {
            Vector3 point;
            do
            {
                point = new Vector3(random.NextSingle() * 2 - 1, random.NextSingle() * 2 - 1, random.NextSingle() * 2 - 1);
            }
            while (point.magnitude > 1);
            return point;
        }
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }

    public static void LogError(object message)
    {
        Console.WriteLine("Error: " + message);
    }
}

public static class Application
{
    public static string identifier = "com.example.game";

    public static void LoadLevel(string name)
    {
        SceneManager.pending = name;
    }

    public static void OpenURL(string url)
    {
        Console.WriteLine("OpenURL " + url);
    }
}

// Saved data, kept in a file in the working folder so that it outlives a run, as on a device.
public static class PlayerPrefs
{
    const string file = "PlayerPrefs.txt";

    static IEnumerable<string> Lines()
    {
        return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        var line = Lines().FirstOrDefault(l => l.StartsWith(key + "="));
        return line == null ? defaultValue : int.Parse(line.Substring(key.Length + 1));
    }

    public static void SetInt(string key, int value)
    {
        File.WriteAllLines(file, Lines().Where(l => !l.StartsWith(key + "=")).Append(key + "=" + value).ToList());
    }

    public static void DeleteKey(string key)
    {
        File.WriteAllLines(file, Lines().Where(l => !l.StartsWith(key + "=")).ToList());
    }
}
