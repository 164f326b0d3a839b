// Stand-in for the Unity engine: the members the game's scripts call, and the frame loop (Engine.Frame).
// Transforms hold their own position and rotation (Euler angles); the hierarchy serves lookups and activity only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;
    bool destroyed;
    public static implicit operator bool(Object o) => o != null && !o.destroyed;
    /// <summary>
    /// Takes effect at once, unlike Unity, which destroys at the end of the frame; a destroyed
    /// component also stays in its object's list and is only flagged, where Unity removes it.
    /// </summary>
    public static void Destroy(Object o)
    {
        o.destroyed = true;
        if (o is GameObject g) { GameObject.all.Remove(g); foreach (var c in g.transform.children) Destroy(c.gameObject); }
    }
}

public class GameObject : Object
{
    public static List<GameObject> all = new();
    internal List<Component> components = new();
    public Transform transform;
    public bool activeSelf { get; private set; } = true;
    public GameObject(string name) { this.name = name; transform = new Transform { gameObject = this }; all.Add(this); }
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    /// <summary>
    /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType.IsArray && f.GetValue(c) == null))
            f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool awoken, started;
    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        float at = Time.time + time;
        Engine.repeats.Add(() => { if (Time.time >= at) { at += repeatRate; Engine.Call(this, methodName); } });
    }
}

public static class Engine
{
    internal static List<Action> repeats = new();
    internal static void Call(object o, string method) => o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, null);
    static List<MonoBehaviour> Live() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

    // One frame: a pending scene load, then Awake, Start and Update of the active scripts, due InvokeRepeating calls, the tweens.
    public static void Frame(float deltaTime)
    {
        SceneManager.Apply();
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        // Awake runs here on the first frame an object is active, not inside AddComponent as in
        // Unity.
        foreach (var b in Live().Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
        foreach (var b in Live().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
        foreach (var b in Live()) Call(b, "Update");
        foreach (var r in repeats.ToArray()) r();
        DG.Tweening.Tween.StepAll(deltaTime);
    }
}

public class Transform : Component
{
    public Transform parent;
    public List<Transform> children = new();
    public Vector3 position, localScale = Vector3.one;
    public Quaternion rotation;
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
    public Vector3 up => rotation * Vector3.up;
    public Vector3 forward { set => eulerAngles = new Vector3(-MathF.Atan2(value.y, MathF.Sqrt(value.x * value.x + value.z * value.z)), MathF.Atan2(value.x, value.z), 0) * (180 / MathF.PI); }
    public void SetParent(Transform p) { parent?.children.Remove(this); parent = p; p?.children.Add(this); }
    public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
    public Vector3 InverseTransformPoint(Vector3 p) => rotation.Undo(p - position);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
}

// Holds Euler angles; turning a vector applies z, then x, then y, as Unity does.
public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    /// <summary>
    /// Turns each Euler angle on its own by at most maxDegreesDelta the shorter way round, unlike
    /// Unity's single arc; x from 350 to 10 with max 5 gives 355.
    /// </summary>
    public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
    {
        Vector3 a = from.eulerAngles, b = to.eulerAngles;
        return Euler(new Vector3(Turn(a.x, b.x, maxDegreesDelta), Turn(a.y, b.y, maxDegreesDelta), Turn(a.z, b.z, maxDegreesDelta)));
    }
    static float Turn(float a, float b, float max) => a + Math.Clamp(((b - a) % 360 + 540) % 360 - 180, -max, max);
    public static Vector3 operator *(Quaternion q, Vector3 v) => Rot(Rot(Rot(v, q.eulerAngles.z, 2), q.eulerAngles.x, 0), q.eulerAngles.y, 1);
    internal Vector3 Undo(Vector3 v) => Rot(Rot(Rot(v, -eulerAngles.y, 1), -eulerAngles.x, 0), -eulerAngles.z, 2);
    static Vector3 Rot(Vector3 v, float degrees, int axis)
    {
        float c = MathF.Cos(degrees * MathF.PI / 180), s = MathF.Sin(degrees * MathF.PI / 180);
        return axis == 0 ? new(v.x, c * v.y - s * v.z, s * v.y + c * v.z) : axis == 1 ? new(c * v.x + s * v.z, v.y, c * v.z - s * v.x) : new(c * v.x - s * v.y, s * v.x + c * v.y, v.z);
    }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static Color red => new(1, 0, 0);
    public static Color green => new(0, 1, 0);
    public static Color yellow => new(1, 0.92f, 0.016f);
    public static Color operator *(Color c, float f) => new(c.r * f, c.g * f, c.b * f, c.a * f);
    public static Color Lerp(Color x, Color y, float t) => new(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
    public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
    public static float MoveTowards(float current, float target, float maxDelta) => Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
}

public static class Time { public static float deltaTime, time; }

public static class Random
{
    static System.Random random = new();
    /// <summary>
    /// The max is never reached here, since NextSingle stays below 1; Unity's float Range can
    /// return it.
    /// </summary>
    public static float Range(float min, float max) => min + random.NextSingle() * (max - min);
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Application
{
    public static event Action quitting;
    /// <summary>
    /// Only raises quitting, unlike Unity, which also ends the application.
    /// </summary>
    public static void Quit() => quitting?.Invoke();
}

public static class PlayerPrefs
{
    /// <summary>
    /// Ints only, kept in memory for the run, unlike Unity, which also stores floats and strings
    /// and saves them.
    /// </summary>
    static Dictionary<string, int> ints = new();
    public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => ints[key] = value;
    public static void DeleteAll() => ints.Clear();
}

public class Animator : Component
{
    public float speed = 1;
    /// <summary>
    /// Prints the state instead of playing it, unlike Unity.
    /// </summary>
    public void Play(string stateName, int layer, float normalizedTime) => Console.WriteLine($"{gameObject.name} plays {stateName} from {normalizedTime:F2}");
    public void CrossFade(string stateName, float transitionDuration) => Console.WriteLine($"{gameObject.name} plays {stateName}");
}

public class Renderer : Component { public Material material; }

public class Material { public Color color = new(1, 1, 1); }

public struct RaycastHit { public Vector3 point; }

// The stand-in world holds one collider: flat ground at height 0.
public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
    {
        float distance = -origin.y / direction.y;
        hitInfo = new RaycastHit { point = origin + direction * distance };
        return distance >= 0;
    }
}

public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
