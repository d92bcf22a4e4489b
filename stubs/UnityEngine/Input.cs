// Stand-in for Unity's engine: Input, KeyCode and Time. The host presses keys with Engine.Press and Engine.Release.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { A, D, Space, UpArrow, LeftArrow, RightArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        /// <summary>
        /// Reads the horizontal keys whatever the axis name; Unity reads the named axis and throws
        /// for an unknown one.
        /// </summary>
        public static float GetAxisRaw(string axisName) =>
            (held.Contains(KeyCode.RightArrow) || held.Contains(KeyCode.D) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) || held.Contains(KeyCode.A) ? 1 : 0);

        public static bool GetButton(string buttonName) => Keys(buttonName).Any(held.Contains);

        public static bool GetButtonDown(string buttonName) => Keys(buttonName).Any(down.Contains);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        static KeyCode[] Keys(string buttonName) =>
            buttonName == "Jump" ? new[] { KeyCode.Space } : new[] { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.A, KeyCode.D };
    }

    public static class Time
    {
        public static float time => Engine.frame * deltaTime;
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }
}
