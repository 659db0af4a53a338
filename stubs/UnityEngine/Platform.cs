// Stand-in for the Unity engine's platform services (Screen, Input, Time, PlayerPrefs,
// Application, Debug, Handheld) and its maths (Vector2, Vector3, Mathf). The host sets the
// screen, which reads 0 in a component's constructor or field initializer, and each frame's
// input; PlayerPrefs is an in-memory store; what the device would show or do (logs, URLs,
// quitting) is written to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// This stub holds the size the host set but hands out 0 whenever GameObject.constructing is
    /// true, where Unity would report the real screen size.
    /// </summary>
    public static class Screen
    {
        static int screenWidth, screenHeight;

        public static int width { get => GameObject.constructing ? 0 : screenWidth; set => screenWidth = value; }
        public static int height { get => GameObject.constructing ? 0 : screenHeight; set => screenHeight = value; }
    }

    public enum KeyCode
    {
        Return, Escape, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, B, C, E, H, I, M, R, V,
        F1, F2, F3, F4, F5, F6, PageUp, PageDown, RightShift, LeftShift
    }

    public struct Touch
    {
        public Vector2 position;

        public Touch(Vector2 position)
        {
            this.position = position;
        }
    }

    /// <summary>What the host set for the frame: keys, one click (GUI pixels from the top left), touches, tilt.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static Vector2? click;
        public static readonly List<Touch> touches = new List<Touch>();
        public static Vector3 acceleration;

        public static bool anyKeyDown => keysDown.Count > 0 || click != null;
        public static int touchCount => touches.Count;
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key) || keysDown.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        /// <summary>Scaled time since the host started.</summary>
        public static float time;
    }

    public static class PlayerPrefs
    {
        public static readonly Dictionary<string, object> entries = new Dictionary<string, object>();

        public static string GetString(string key) => entries.TryGetValue(key, out object value) && value is string text ? text : "";

        public static void SetString(string key, string value)
        {
            entries[key] = value;
        }

        public static void SetInt(string key, int value)
        {
            entries[key] = value;
        }

        /// <summary>
        /// An empty body here: entries stay in memory only, while Unity's Save writes the
        /// preferences to disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public enum RuntimePlatform
    {
        Android
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        /// <summary>
        /// This stub always reports Android, whereas Unity reports the platform the player is
        /// actually running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>The load takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        Large
    }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
        }

        public static void StartActivityIndicator()
        {
            Console.WriteLine("activity indicator");
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public static class Mathf
    {
        public static float Round(float f) => MathF.Round(f);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }
}
