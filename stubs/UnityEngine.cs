// A stand-in for the Unity engine: only the members that src/ calls and that the host in example/
// needs to drive it. No window, renderer or sound device here, so those calls print a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject
{
    public string name;
    public string tag;
    public bool active = true;
    public Transform transform;
    List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    public void SetActive(bool value) => active = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 localPosition;
    public Vector3 localEulerAngles;
    public Transform parent;

    // The stand-in keeps no rotation or scale, so a parent only shifts its children.
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value + parent.position * -1;
    }

    // Adds the angles: every script turns an object about one axis only.
    public void Rotate(Vector3 eulers) => localEulerAngles = localEulerAngles + eulers;
}

public class MonoBehaviour : Component
{
    // Stepped by the host once a frame and dropped when a level loads.
    public static List<IEnumerator> coroutines = new List<IEnumerator>();

    public void StartCoroutine_Auto(IEnumerator routine)
    {
        if (routine.MoveNext())
            coroutines.Add(routine);
    }

    public static void StepCoroutines()
    {
        foreach (var routine in coroutines.ToArray())
        {
            if (routine.Current is WaitForSeconds wait && (wait.left -= Time.deltaTime) > 0)
                continue;
            if (!routine.MoveNext())
                coroutines.Remove(routine);
        }
    }
}

public class WaitForSeconds
{
    public double left;

    public WaitForSeconds(float seconds) => left = seconds;
}

public struct Vector3
{
    public float x, y, z;
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
}

public class Camera : Component
{
    public float orthographicSize;
}

public class Renderer : Component
{
    public Material material = new Material();
}

public class Material
{
    public Texture mainTexture;
}

public class Texture
{
    public string name;
}

public class AudioClip
{
    public string name;
}

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot " + clip.name);
}

public class Collider : Component
{
}

public enum KeyCode { Escape, Space }

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

    public static float MoveTowards(float current, float target, float maxDelta) =>
        Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
}

public static class Time
{
    // Set by the host each frame: the frame's seconds times timeScale.
    public static float deltaTime;
    public static float timeScale = 1;
}

public static class Input
{
    public static KeyCode? key;
    public static bool mouseButton;

    public static bool GetKey(KeyCode code) => key == code;
    public static bool GetMouseButton(int button) => button == 0 && mouseButton;
}

public static class Random
{
    static System.Random random = new System.Random();

    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class PlayerPrefs
{
    // Kept in memory for the run; a missing key, or one of another type, reads as "" or 0.
    static Dictionary<string, object> prefs = new Dictionary<string, object>();

    static T Get<T>(string key, T missing) => prefs.TryGetValue(key, out var value) && value is T found ? found : missing;

    public static bool HasKey(string key) => prefs.ContainsKey(key);
    public static string GetString(string key) => Get(key, "");
    public static float GetFloat(string key) => Get(key, 0f);
    public static int GetInt(string key) => Get(key, 0);
    public static void SetString(string key, string value) => prefs[key] = value;
    public static void SetFloat(string key, float value) => prefs[key] = value;
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static void DeleteAll() => prefs.Clear();
}

public static class Application
{
    public static int loadedLevel;
    // Loaded by the host once the current command is done.
    public static int? levelToLoad;

    public static void LoadLevel(int index)
    {
        Console.WriteLine("LoadLevel " + index);
        levelToLoad = index;
    }

    public static void Quit() => Console.WriteLine("Quit");
    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    public static void CaptureScreenshot(string filename) => Console.WriteLine("CaptureScreenshot " + filename);
}
