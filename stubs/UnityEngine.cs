// Stand-in for the parts of the Unity engine that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public float magnitude => MathF.Sqrt(Dot(this, this));
    /// <summary>
    /// A zero vector gives NaN components here, while Unity returns the zero vector.
    /// </summary>
    public Vector3 normalized => this * (1 / magnitude);
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion { public static Quaternion identity; }
public struct Color { public static Color green; }
public static class Time { public static float time, deltaTime, timeScale = 1; }
public static class Application { public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url); }
public static class Debug { public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { } }

public class Object
{
    public string name;

    /// <summary>
    /// Only the name, with "(Clone)" added, and the position are set here; components, tag and
    /// children are not copied, whereas Unity clones them all.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
        new GameObject(original.name + "(Clone)") { transform = { position = position } };

    /// <summary>
    /// Only GameObjects are accepted; a component passed in throws here, where Unity would destroy
    /// just that component.
    /// </summary>
    public static void Destroy(Object obj, float t) => ((GameObject)obj).destroyAt = Time.time + t;
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf { get; private set; } = true;
    public readonly Transform transform;
    internal readonly List<Component> components = new();
    internal float? destroyAt;

    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); PlayerLoop.objects.Add(this); }

    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() { var added = new T { gameObject = this }; components.Add(added); return added; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class MonoBehaviour : Component { public static void print(object message) => Console.WriteLine(message); }
public class Collider : Component { }
public class AudioSource : Component { public float volume = 1; }
public class Animator : Component { public string state; public void Play(string stateName) => state = stateName; }

public class Transform : Component
{
    public Transform parent;
    public Vector3 forward;
    Vector3 offset;

    // A child follows its parent's moves.
    public Vector3 position { get => (parent?.position ?? default) + offset; set => offset = value - (parent?.position ?? default); }
    public Transform GetChild(int index) => PlayerLoop.objects.Select(o => o.transform).Where(t => t.parent == this).ElementAt(index);
    public void LookAt(Transform target) => forward = (target.position - position).normalized;
}

public struct RaycastHit
{
    public Collider collider;
    public Transform transform => collider.transform;
}

public static class Physics
{
    // A collider is a sphere of radius 0.5.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default;
        foreach (var collider in PlayerLoop.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider>()).OfType<Collider>())
        {
            var along = Vector3.Dot(collider.transform.position - origin, direction.normalized);
            if (along >= 0 && along <= maxDistance && Vector3.Distance(origin + direction.normalized * along, collider.transform.position) <= 0.5f)
                (maxDistance, hitInfo.collider) = (along, collider);
        }
        return hitInfo.collider != null;
    }
}

// The engine's frame: a 60th of a second at Time.timeScale.
public static class PlayerLoop
{
    public static readonly List<GameObject> objects = new();
    static readonly HashSet<Component> started = new();

    public static void Step()
    {
        Time.deltaTime = Time.timeScale / 60;
        Time.time += Time.deltaTime;
        var live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
        foreach (var component in live.Where(started.Add)) Call(component, "Start");
        foreach (var component in live) Call(component, "Update");
        objects.RemoveAll(o => o.destroyAt <= Time.time);
    }

    /// <summary>
    /// Only non-public instance methods are looked up, so a public Start or Update never runs here,
    /// though Unity calls those too.
    /// </summary>
    static void Call(Component component, string method) => component.GetType()
        .GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
}
