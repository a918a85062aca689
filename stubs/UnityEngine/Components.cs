// Stand-in for Unity's built-in components. Nothing is rendered, played or simulated: they keep
// their values, and AudioSource.Play prints a line instead of a sound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled Camera on an active object tagged MainCamera.</summary>
        public static Camera main => Engine.scene.Where(go => go.activeInHierarchy && go.tag == "MainCamera")
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera && camera.enabled);
    }

    public class Animator : Behaviour
    {
        string state;
        public void Play(string stateName) => state = stateName;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public void Play() => Console.WriteLine("sound: " + gameObject.name);
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class FlareLayer : Behaviour { }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material ownMaterial;
        public Material material => ownMaterial ?? (ownMaterial = new Material());
    }

    public class TrailRenderer : Renderer { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out Color value) ? value : default;
        public override string ToString() => string.Join(" ", colors.Select(c => c.Key + " " + c.Value));
    }

    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyInterpolation interpolation;
        public Vector3 centerOfMass;
    }

    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public float rpm;
        public float motorTorque;

        /// <summary>On the ground when the wheel's centre is within radius and suspension of y = 0.</summary>
        public bool isGrounded => transform.TransformPoint(center).y <= radius + suspensionDistance;
    }
}
