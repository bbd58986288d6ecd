// Stand-in for the game engine's input, clock and log (UnityEngine.Input, Time, Debug): the host
// says through Input.Hold what is held in each frame, and the down and up edges follow from it.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum KeyCode { Space, UpArrow }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), previous = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // Each name is a button or key held during the frame, or an axis as NAME=VALUE.
        public static void Hold(IEnumerable<string> names)
        {
            previous = held;
            held = new HashSet<string>();
            axes.Clear();
            foreach (var name in names)
            {
                var parts = name.Split('=');
                if (parts.Length == 2)
                    axes[parts[0]] = float.Parse(parts[1], CultureInfo.InvariantCulture);
                else
                    held.Add(name);
            }
        }

        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !previous.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !held.Contains(buttonName) && previous.Contains(buttonName);
        /// <summary>
        /// Any unknown axis name reads 0 here; Unity throws an ArgumentException for an axis that
        /// is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        public static bool GetKey(KeyCode key) => GetButton(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1;
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime => 0.02f;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            unscaledTime += unscaledDeltaTime;
            // deltaTime is always the fixed 0.02 times timeScale, not the real time since the last
            // frame as in Unity.
            deltaTime = fixedDeltaTime * timeScale;
            time += deltaTime;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
