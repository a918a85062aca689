// Stand-ins for Unity's modules that the scripts name: the audio mixer, the pointer events of the
// event system, the UI namespace, the ad service (shows no ad, prints a line) and the standard
// assets' bloom image effect (no effect).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly SortedDictionary<string, float> values = new SortedDictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
        public override string ToString() => string.Join(" ", values.Select(v => v.Key + " " + v.Value.ToString(CultureInfo.InvariantCulture)));
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.UI { }

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Console.WriteLine("ad: shown");
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class BloomOptimized : UnityEngine.MonoBehaviour { }
}
