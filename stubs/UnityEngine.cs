// A plain stand-in for the Unity engine: only what src/ and example/ call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class SerializeField : System.Attribute { }

    public class Component { internal GameObject gameObject; }

    public class MonoBehaviour : Component
    {
        public T GetComponent<T>() where T : Component => gameObject.components.Find(c => c is T) as T;
    }

    public class GameObject
    {
        public Transform transform = new();
        internal List<Component> components = new();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 { public float x, y, z; }

    public class Transform
    {
        public Vector3 position;
        public void Translate(float x, float y, float z) { position.x += x; position.y += y; position.z += z; }
    }

    /// <summary>
    /// velocity is only stored in this stub; in Unity, physics would move the body, which
    /// Corridor.Run does by hand here.
    /// </summary>
    public class Rigidbody2D : Component { public Vector2 velocity; }

    public class Sprite { }

    public class SpriteRenderer : Component { public Sprite sprite; public bool flipX, flipY; }

    public class Animator : Component
    {
        Dictionary<string, float> floats = new();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public enum KeyCode { LeftShift }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        public static HashSet<KeyCode> held = new();
        public static float GetAxisRaw(string name) => axes.GetValueOrDefault(name);
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Mathf { public static float Abs(float f) => System.Math.Abs(f); }

    public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

    /// <summary>
    /// Defaults to 0 here, whereas Unity's default is -1.
    /// </summary>
    public static class Application { public static int targetFrameRate; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        public static void LoadScene(string name) => loadedScene = name;
    }
}
