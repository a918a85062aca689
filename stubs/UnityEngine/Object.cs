// Stand-in for Unity's UnityEngine.Object, Component, Behaviour and MonoBehaviour: no engine runs
// here; the Engine class lays the scenes and runs their messages, coroutines and Invokes.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) =>
            Engine.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Engine.Copy(original as GameObject);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return copy as T;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                foreach (GameObject part in go.Hierarchy().ToList())
                {
                    Engine.scene.Remove(part);
                    part.destroyed = true;
                    foreach (Component c in part.components) c.destroyed = true;
                }
            }
            else if (obj) obj.destroyed = true;
        }

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName) =>
            Engine.Run(this, methodName, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, null, routine);

        public void StopCoroutine(string methodName)
        {
            foreach (Engine.Routine r in Engine.routines)
                if (r.owner == this && r.name == methodName) r.done = true;
        }

        public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName, null);
        }
    }
}
