// Stand-in for the game engine, not the engine itself: its small types, input, time and plain
// components. A colour, a sprite, a position and a played flag are the whole of the renderer and
// the audio; the canvas is an overlay, whose space is the screen's pixels.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color grey => new Color(0.5f, 0.5f, 0.5f, 1);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    /// <summary>The host sets the screen's size.</summary>
    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public static class Application
    {
        public static bool isEditor => false;
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public enum KeyCode { None, Escape }

    /// <summary>The input state that the host sets and the scripts read.</summary>
    public static class Input
    {
        public static Vector3 mousePosition = new Vector3(Screen.width / 2, Screen.height / 2);
        public static float scrollWheel;
        static readonly HashSet<string> held = new HashSet<string>(), released = new HashSet<string>();

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key.ToString().ToLowerInvariant());
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0;

        /// <summary>A key let go is reported up on the next frame only.</summary>
        public static void SetKey(string name, bool down)
        {
            if (down)
                held.Add(name);
            else if (held.Remove(name))
                released.Add(name);
        }

        internal static void EndFrame() => released.Clear();
    }

    public class Camera : Behaviour
    {
        public float orthographicSize;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Sprite : Object { }

    public class Font : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        /// <summary>The overlay canvas lies in screen pixels, so no camera is needed.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    public class ExecuteInEditMode : Attribute { }

    public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { }
    }
}
