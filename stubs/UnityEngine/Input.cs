// A plain stand-in for the Unity engine: the input that the host feeds in before each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, B, D, E, I, K, M, N, O, P, R, S, T, W, Z, Space, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        /// <summary>Keys held this frame, keys that went down this frame, and each axis's value.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode key) && GetKey(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
    }
}
