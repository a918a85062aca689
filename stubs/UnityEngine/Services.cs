// Stand-in for Unity's static services: Time, PlayerPrefs (in memory for the run), Application,
// Resources, QualitySettings, Physics (flat ground at y = 0), LayerMask, WaitForSeconds and
// AddComponentMenu. Where the engine would open something, one line is printed instead.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class PlayerPrefs
    {
        public static int GetInt(string key) => Engine.prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static float GetFloat(string key) => Engine.prefs.TryGetValue(key, out object value) && value is float f ? f : 0f;
        public static void SetInt(string key, int value) => Engine.prefs[key] = value;
        public static void SetFloat(string key, float value) => Engine.prefs[key] = value;
        public static bool HasKey(string key) => Engine.prefs.ContainsKey(key);
        public static void DeleteAll() => Engine.prefs.Clear();
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;
        public static void LoadLevel(int index) => Engine.Load(index);
        public static void OpenURL(string url) => Console.WriteLine("url: " + url);
    }

    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance) =>
            Engine.assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
    }

    public static class QualitySettings
    {
        public static int pixelLightCount;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>Hits the ground, the plane y = 0, where the ray crosses it within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            float along = -origin.y / direction.y;
            hitInfo = new RaycastHit { point = origin + direction * along };
            return along >= 0 && along * Math.Sqrt(Vector3.Dot(direction, direction)) <= maxDistance;
        }
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { ["Default"] = 0 };

        /// <summary>Default is 0; other names are numbered from 8 as they are first asked for.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out int layer)) layers[layerName] = layer = 7 + layers.Count;
            return layer;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName) { }
    }
}
