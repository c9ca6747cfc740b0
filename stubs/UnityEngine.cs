// Stand-in for the Unity engine: objects, components, the frame loop and math.
using System.Reflection;
namespace UnityEngine;

public class Object
{
    public string name;
    internal static readonly List<Component> live = [];
    public static void DontDestroyOnLoad(Object target) { }
    public static T[] FindObjectsOfType<T>() => live.OfType<T>().ToArray();
}

public class GameObject : Object
{
    public readonly Transform transform = new();
    readonly List<Component> components = [];

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        transform.gameObject = this;
        foreach (var type in components) AddComponent(type);
    }

    public Component AddComponent(Type type)
    {
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        live.Add(component);
        component.Call("Awake");
        return component;
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        // The copy gets new components of the same types with default fields and no children,
        // unlike Unity, which clones the original's field values and child objects.
        var copy = new GameObject(original.name, original.components.Select(c => c.GetType()).ToArray());
        copy.transform.SetParent(parent);
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    /// <summary>
    /// Only non-public instance methods are looked up, so a public Awake, Start or Update is never
    /// called here, unlike Unity, which calls them at any access level.
    /// </summary>
    internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class MonoBehaviour : Component
{
    bool started;

    public static void RunFrame()
    {
        foreach (var m in live.OfType<MonoBehaviour>().Where(m => !m.started).ToList()) { m.started = true; m.Call("Start"); }
        foreach (var m in live.OfType<MonoBehaviour>().Where(m => m.started).ToList()) m.Call("Update");
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;
    public Vector3 right => rotation * Vector3.right;
    public void SetParent(Transform parent) => this.parent = parent;
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(float d, Vector3 v) => new(d * v.x, d * v.y, d * v.z);
}

public record struct Quaternion(float x, float y, float z, float w)
{
    public static Quaternion identity => new(0, 0, 0, 1);

    public static Vector3 operator *(Quaternion r, Vector3 v)
    {
        var t = System.Numerics.Vector3.Transform(new(v.x, v.y, v.z), new System.Numerics.Quaternion(r.x, r.y, r.z, r.w));
        return new(t.X, t.Y, t.Z);
    }
}

public static class Time
{
    public static float deltaTime = 1f / 16;
}
