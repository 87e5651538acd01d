// Stand-in for the Unity engine: values, time, settings, logging and the plain components that the
// project and its host use, with only those members.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero
        {
            get { return default; }
        }
    }

    /// <summary>
    /// Equality is exact here, while Unity's Vector3 == allows a tiny tolerance.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero
        {
            get { return default; }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public record struct Color(float r, float g, float b, float a);

    public class Sprite : Object
    {
    }

    public class Camera : Component
    {
        public Color backgroundColor;

        public static Camera main
        {
            // Returns the first camera whatever its tag, where Unity requires the MainCamera tag.
            get { return FindObjectOfType<Camera>(); }
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;

        public Color color = new Color(1, 1, 1, 1);
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // Never returns max, while Unity's float Range includes it.
            return min + (float)_random.NextDouble() * (max - min);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // Only raises quitting and returns, while in a Unity player Quit also ends the
            // application.
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt in the working folder, one "key=value" a line.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FilePath = "PlayerPrefs.txt";

        private static Dictionary<string, int> _values;

        private static Dictionary<string, int> Values
        {
            get
            {
                return _values ??= File.Exists(FilePath)
                    ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FilePath);
        }
    }
}
