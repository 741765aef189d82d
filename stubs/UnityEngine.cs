// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that src/ calls,
// and the host's side (Engine). No physics simulation and no drawing.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
}

// Holds the euler angles that Transform.Rotate adds to.
public struct Quaternion
{
    public Vector3 eulerAngles;
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public enum ForceMode2D { Impulse }

public static class Random
{
    static readonly System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 seconds, while Unity gives each frame's actual duration.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public static class Input
{
    public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
}

public static class LayerMask
{
    static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };
    public static int NameToLayer(string name) => name == "" ? -1 : System.Array.IndexOf(layers, name);
}

// Kept in a small file in the working folder, so that a score survives a restart.
public static class PlayerPrefs
{
    const string file = "PlayerPrefs.txt";

    static Dictionary<string, int> Read() => File.Exists(file)
        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
        : new Dictionary<string, int>();

    public static int GetInt(string key) => Read().GetValueOrDefault(key);

    public static void SetInt(string key, int value)
    {
        Dictionary<string, int> prefs = Read();
        prefs[key] = value;
        File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Application
{
    /// <summary>
    /// Only sets Engine.quit and the program runs on, where a Unity player would close.
    /// </summary>
    public static void Quit() => Engine.quit = true;
}

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy starts active whatever the original's state, unlike Unity, which keeps an
        // inactive original's clone inactive; component fields are copied as they stand, so
        // references to the original are not redirected to the copy as Unity does.
        GameObject copy = new GameObject(original.name + "(Clone)") { layer = original.layer };
        copy.components.Clear();
        foreach (Component c in original.components)
        {
            Component part = (Component)c.MemberwiseClone();
            part.gameObject = copy;
            copy.components.Add(part);
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (MonoBehaviour script in copy.components.OfType<MonoBehaviour>())
            Engine.Awake(script);
        return copy;
    }

    /// <summary>
    /// Removes the object at once, where Unity destroys it after the current frame's updates.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);

    public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    public int layer;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.scene.Add(this);
    }

    public Transform transform => GetComponent<Transform>();
    public GameObject gameObject => this;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        // A script without the method is skipped, and with no receiver at all nothing is reported,
        // where Unity by default logs an error.
        foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            Engine.Call(script, methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;

    public void Rotate(Vector3 eulers)
    {
        Vector3 e = rotation.eulerAngles;
        rotation.eulerAngles = new Vector3(e.x + eulers.x, e.y + eulers.y, e.z + eulers.z);
    }
}

public class Collider2D : Component { }

public class SpriteRenderer : Component
{
    public Color color = new Color(1, 1, 1);
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;

    // An impulse adds force / mass to the velocity; the mass is 1.
    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
}

public static class Physics2D
{
    /// <summary>
    /// Tests each active object's position against the circle, not its collider's shape as Unity
    /// does.
    /// </summary>
    public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => Engine.scene
        .Where(g => g.activeSelf && Within(g.transform.position, point, radius))
        .SelectMany(g => g.components.OfType<Collider2D>()).ToArray();

    static bool Within(Vector2 p, Vector2 point, float radius) =>
        (p.x - point.x) * (p.x - point.x) + (p.y - point.y) * (p.y - point.y) <= radius * radius;
}

// The host's side: the scene's objects, its frames, the mouse button and a quit.
public static class Engine
{
    public static readonly List<GameObject> scene = new List<GameObject>();
    public static bool quit;
    internal static bool mouseDown;
    static bool clicked;
    static readonly HashSet<MonoBehaviour> awake = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

    // The mouse button is down in the next frame.
    public static void Click() => clicked = true;

    public static void Frame()
    {
        mouseDown = clicked;
        clicked = false;
        foreach (MonoBehaviour script in Active<MonoBehaviour>())
            Awake(script);
        foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(started.Add))
            Call(script, "Start");
        foreach (string message in new[] { "FixedUpdate", "Update" })
            foreach (MonoBehaviour script in Active<MonoBehaviour>())
                Call(script, message);
        mouseDown = false;
    }

    internal static List<T> Active<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

    internal static void Awake(MonoBehaviour script)
    {
        if (awake.Add(script))
            Call(script, "Awake");
    }

    internal static void Call(MonoBehaviour script, string methodName, object value = null)
    {
        MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}
