// Stand-in for the Unity engine: the device side of a phone without the phone. Screen has a fixed
// 1280x720 landscape size (SetResolution changes it); Input holds the touches, mouse and keys a
// host or a test sets (SetTouches, mousePosition, SetMouseButton, SetKey) and answers the
// scripts' queries from them, the ...Down/...Up forms for the frame in which the state changed.
// SystemInfo, SleepTimeout and TouchScreenKeyboard hold plain values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public sealed class Screen
    {
        static int s_width = 1280, s_height = 720;

        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }
        /// <summary>
        /// Fixed at 320 in this stub, whatever the resolution; Unity reports the dpi of the
        /// device's screen.
        /// </summary>
        public static float dpi { get { return 320f; } }
        public static bool fullScreen = true;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_width = width;
            s_height = height;
            fullScreen = fullscreen;
        }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        Menu = 319, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public sealed class Input
    {
        static Touch[] s_touches = new Touch[0];
        static readonly Dictionary<KeyCode, int> s_keyDownFrame = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> s_keyUpFrame = new Dictionary<KeyCode, int>();
        static readonly HashSet<KeyCode> s_keysHeld = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();

        // EngineLoop.Reset releases every key, button and touch.
        static Input()
        {
            EngineLoop.Resetting += () =>
            {
                s_touches = new Touch[0];
                s_keyDownFrame.Clear();
                s_keyUpFrame.Clear();
                s_keysHeld.Clear();
                s_axes.Clear();
                mousePosition = Vector3.zero;
            };
        }

        public static Vector3 mousePosition;
        public static bool multiTouchEnabled = true;

        public static int touchCount { get { return s_touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }

        public static Touch GetTouch(int index)
        {
            return s_touches[index];
        }

        // Set by the host or a test: the touches of the current frame.
        public static void SetTouches(params Touch[] touches)
        {
            s_touches = touches != null ? (Touch[])touches.Clone() : new Touch[0];
        }

        // Set by the host or a test: a key or mouse button goes down or up in the current frame.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down == s_keysHeld.Contains(key)) return;
            if (down)
            {
                s_keysHeld.Add(key);
                s_keyDownFrame[key] = Time.frameCount;
            }
            else
            {
                s_keysHeld.Remove(key);
                s_keyUpFrame[key] = Time.frameCount;
            }
        }

        public static void SetMouseButton(int button, bool down)
        {
            SetKey(KeyCode.Mouse0 + button, down);
        }

        public static void SetAxis(string axisName, float value)
        {
            s_axes[axisName] = value;
        }

        static bool InFrame(Dictionary<KeyCode, int> frames, KeyCode key)
        {
            int f;
            return frames.TryGetValue(key, out f) && f == Time.frameCount;
        }

        public static bool GetKey(KeyCode key) { return s_keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return InFrame(s_keyDownFrame, key); }
        public static bool GetKeyUp(KeyCode key) { return InFrame(s_keyUpFrame, key); }

        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        /// <summary>
        /// An axis that was never set with SetAxis gives 0 here, while Unity throws an
        /// ArgumentException for an axis name the project's input settings do not define.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float v;
            return s_axes.TryGetValue(axisName, out v) ? v : 0f;
        }
    }

    public sealed class SystemInfo
    {
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceUniqueIdentifier { get { return "stand-in-" + Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        /// <summary>
        /// Always true in this stub, while Unity reports what the graphics device supports.
        /// </summary>
        public static bool supportsImageEffects { get { return true; } }
        /// <summary>
        /// Taken from the memory the .NET garbage collector counts as available, in megabytes,
        /// rather than the device's physical memory as Unity reports it.
        /// </summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }

    public class TouchScreenKeyboard
    {
        public static bool hideInput;
    }
}
