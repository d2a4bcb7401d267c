// A stand-in for the Unity engine: time, storage, logging and the application, with only the
// members that the scripts call. PlayerPrefs keeps its values in memory for the run.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Fixed at one frame's step in this stub; Unity measures each frame's real unscaled time.
        /// </summary>
        public const float unscaledDeltaTime = Engine.step;
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        /// <summary>
        /// A fixed size in this stub, where Unity gives the size of the actual window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            Debug.Log("Application quits");
            quitting?.Invoke();
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }
    }

    /// <summary>
    /// Logs to standard output what a player would see or hear. DrawLine draws nothing.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Never returns maxInclusive here, as NextDouble stays below 1, while Unity's float Range
        /// can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeFieldAttribute : Attribute
    {
    }
}

namespace UnityEngine.UI
{
}
