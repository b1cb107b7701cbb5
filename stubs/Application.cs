// Stand-in for the Unity engine's application services: scene loading, quitting, the system
// language, PlayerPrefs kept in memory, quality and screen settings, held keys, the editor
// attributes and UnityEvent.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum SystemLanguage { English, Turkish }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>Set once the game has asked to quit.</summary>
        public static bool quitRequested;

        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "tr" ? SystemLanguage.Turkish : SystemLanguage.English; }
        }

        /// <summary>Destroys every object of the current scene and makes name the active scene; the host then builds it.</summary>
        public static void LoadLevel(string name) { Scene.Load(name); }

        public static void Quit() { quitRequested = true; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out var v) && v is float f ? f : 0; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class QualitySettings
    {
        static int level;
        public static int vSyncCount;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static void SetResolution(int w, int h, bool fullscreen, int preferredRefreshRate) { width = w; height = h; }
    }

    public enum KeyCode { UpArrow, DownArrow }

    public static class Input
    {
        /// <summary>The keys that the host holds down.</summary>
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return heldKeys.Contains(key); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    namespace Events
    {
        public delegate void UnityAction();

        public class UnityEvent
        {
            event UnityAction calls;
            public void AddListener(UnityAction call) { calls += call; }
            public void Invoke() { calls?.Invoke(); }
        }
    }
}
