// A stand-in for the Unity engine, not the real thing: the members the scripts call, and in Engine
// the engine's own part (objects, frame loop, scene loads). No physics, rendering or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    // Each scene's contents, built by the host.
    public static readonly Dictionary<string, Action> Scenes = new();
    public static readonly List<GameObject> Objects = new();
    internal static string activeScene = "", nextScene;

    // Start once, then Update every frame, on each enabled MonoBehaviour of each active object;
    // a scene load asked for happens at the frame's end.
    public static void Frame(int count = 1)
    {
        for (; count > 0; count--)
        {
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Run("Start");
            Run("Update");
            Input.keyDown = KeyCode.None;
            if (nextScene != null)
            {
                Objects.RemoveAll(o => !o.kept);
                activeScene = nextScene;
                nextScene = null;
                Time.timeSinceLevelLoad = 0;
                if (Scenes.TryGetValue(activeScene, out Action build))
                {
                    build();
                }
            }
        }
    }

    static void Run(string method)
    {
        foreach (GameObject go in Objects.ToArray())
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (Objects.Contains(go) && go.activeInHierarchy && b.enabled && b.started == (method == "Update"))
                {
                    b.started = true;
                    b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
                }
            }
        }
    }
}

public class Object
{
    public string name;

    public static void Destroy(Object obj) => Engine.Objects.Remove(obj as GameObject);
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal bool kept;

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.Objects.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public bool activeInHierarchy { get; private set; } = true;

    public void SetActive(bool value) => activeInHierarchy = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour { internal bool started; }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;

    public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(0, 0, rotation.angle + eulers.z);
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

// Every turn in the scripts is about z: only that angle is held, in degrees 0..360.
public struct Quaternion
{
    public float angle;

    public static Quaternion Euler(float x, float y, float z) => new Quaternion { angle = Mathf.Repeat(z, 360f) };

    // The shorter way from a to b, with t clamped to 0..1.
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
        Euler(0, 0, a.angle + (Mathf.Repeat(b.angle - a.angle + 180f, 360f) - 180f) * Math.Clamp(t, 0f, 1f));
}

public static class Mathf
{
    public const float PI = (float)Math.PI;

    public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
    public static int FloorToInt(float f) => (int)Math.Floor(f);
    public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Time
{
    public static float timeSinceLevelLoad { get; internal set; }
    public static float deltaTime => 0.02f; // a frame's engine time
    internal static float time;
}

public enum KeyCode { None, Escape }

// Set by the host: the device's acceleration, and a key that counts as down for one frame.
public static class Input
{
    public static Vector3 acceleration;
    public static KeyCode keyDown;

    public static bool GetKeyDown(KeyCode key) => key == keyDown;
}

public class Camera : Behaviour
{
    public float orthographicSize, aspect;

    public static Camera main => Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
}

public class Rigidbody2D : Component { public float gravityScale = 1f; }

public class Collider2D : Behaviour
{
    public Vector2 offset;

    // Half the width and height of the world bounding box, turned by this cos and sin.
    internal virtual Vector2 Half(float cos, float sin) => default;

    // Two enabled colliders touch when their world bounding boxes overlap.
    public bool IsTouching(Collider2D other)
    {
        float[] a = Bounds(), b = other.Bounds();
        return enabled && other.enabled && a[0] <= b[2] && b[0] <= a[2] && a[1] <= b[3] && b[1] <= a[3];
    }

    float[] Bounds()
    {
        double turn = transform.rotation.angle * Math.PI / 180;
        float cos = (float)Math.Cos(turn), sin = (float)Math.Sin(turn);
        float x = transform.position.x + offset.x * cos - offset.y * sin;
        float y = transform.position.y + offset.x * sin + offset.y * cos;
        Vector2 half = Half(cos, sin);
        return new[] { x - half.x, y - half.y, x + half.x, y + half.y };
    }
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1f, 1f);

    internal override Vector2 Half(float cos, float sin) => new Vector2(
        (Math.Abs(cos) * size.x + Math.Abs(sin) * size.y) / 2, (Math.Abs(sin) * size.x + Math.Abs(cos) * size.y) / 2);
}

// The engine's default circle, of radius 0.5.
public class CircleCollider2D : Collider2D { internal override Vector2 Half(float cos, float sin) => new Vector2(0.5f, 0.5f); }

public class EdgeCollider2D : Collider2D { public Vector2[] points; }

public class Renderer : Component { public Material sharedMaterial; }

public class Material : Object
{
    readonly Dictionary<string, Vector2> offsets = new();

    public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
}

public class AudioClip : Object { public float length; }

// Plays nothing: a clip counts as playing for its length of engine time after Play.
public class AudioSource : Behaviour
{
    public AudioClip clip;
    float end;

    public bool isPlaying => Time.time < end;

    public void Play() => end = Time.time + clip.length;
}

public class Sprite : Object { }

public static class Application
{
    public static string openedURL;

    public static void OpenURL(string url)
    {
        openedURL = url;
        Console.WriteLine("Opened " + url);
    }
}
