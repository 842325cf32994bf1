// A plain stand-in for the Unity engine: only the members that the scripts in src/ call, and the
// frame loop that calls their Start and Update. play/ lays out the scenes and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    bool destroyed;

    // False for null and for a destroyed object, as the scripts' if(obj) expects.
    public static implicit operator bool(Object obj)
    {
        return obj is not null && !obj.destroyed;
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject clone = new(original.name + "(Clone)");
        clone.transform.position = position;
        clone.transform.localScale = original.transform.localScale;
        Engine.objects.Add(clone);
        return clone;
    }

    public static void Destroy(Object obj)
    {
        obj.destroyed = true;
        Engine.objects.Remove(obj as GameObject);
    }
}

public class GameObject : Object
{
    public Transform transform = new();
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
    }

    // Prefabs are not found.
    public static GameObject Find(string name)
    {
        return Engine.objects.Find(o => o.name == name);
    }

    public T GetComponent<T>()
    {
        return this.components.OfType<T>().FirstOrDefault();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        this.components.Add(component);
        return component;
    }
}

public class Transform
{
    public Vector3 position;
    public Vector3 localScale = new(1, 1, 1);
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => this.gameObject.transform;

    public T GetComponent<T>()
    {
        return this.gameObject.GetComponent<T>();
    }
}

public class MonoBehaviour : Component
{
    internal bool started;
}

public class Animator : Component
{
    public float speed = 1;
    Dictionary<string, bool> bools = new();

    public void SetBool(string name, bool value)
    {
        this.bools[name] = value;
    }

    public bool GetBool(string name)
    {
        return this.bools.GetValueOrDefault(name);
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z = 0)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return new Vector3(a.x * d, a.y * d, a.z * d);
    }
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static implicit operator Vector2(Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }

    public static implicit operator Vector3(Vector2 v)
    {
        return new Vector3(v.x, v.y);
    }
}

public struct Quaternion
{
    public static Quaternion identity;
}

public enum KeyCode
{
    None,
    RightArrow,
    LeftArrow
}

public static class Input
{
    // Set by play/ before a frame: the arrow key held, and a left click in that frame alone.
    public static KeyCode held;
    public static bool clicked;

    public static float GetAxis(string axisName)
    {
        return held == KeyCode.RightArrow ? 1 : held == KeyCode.LeftArrow ? -1 : 0;
    }

    public static bool GetKey(KeyCode key)
    {
        return held == key;
    }

    public static bool GetMouseButtonDown(int button)
    {
        return button == 0 && clicked;
    }
}

public static class Application
{
    public static int targetFrameRate;
}

public static class Time
{
    public static float deltaTime => 1.0f / Application.targetFrameRate;
}

public static class Random
{
    static System.Random random = new();

    public static int Range(int min, int max)
    {
        return random.Next(min, max);
    }
}

// The engine's own part: the loaded scene, its live objects, and the frame.
public static class Engine
{
    // What each scene holds, laid out by play/ in place of the editor's scene files.
    public static Dictionary<string, Func<GameObject[]>> scenes = new();
    public static string scene;
    public static List<GameObject> objects = new();
    internal static string pending;

    // Start once before a behaviour's first Update, then Update, then a pending LoadScene.
    public static void Frame()
    {
        List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
        foreach (MonoBehaviour behaviour in behaviours)
        {
            Call(behaviour, "Update");
        }
        Input.clicked = false;
        Load();
    }

    // Drops every object of the current scene and lays out the pending one anew.
    public static void Load()
    {
        if (pending != null)
        {
            scene = pending;
            pending = null;
            objects = scenes[scene]().ToList();
        }
    }

    static void Call(MonoBehaviour behaviour, string method)
    {
        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }
}
