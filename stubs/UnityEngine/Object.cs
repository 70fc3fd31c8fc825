// Stand-in for the Unity engine (no registry serves it): objects, components and scripts as the game's
// scripts use them. A child moves with its parent's position; rotations are not passed down.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

        public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other == null ? !this : ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name;

        /// <summary>An active copy in the scene of a GameObject and its components, named as Unity names it.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // A component passed in leaves source null and the next line throws, where Unity would
            // copy that component's whole object.
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            // Only the object's own components are copied, shallowly, and not its children, unlike
            // Unity, which copies the whole hierarchy.
            foreach (var component in source.components)
            {
                if (component is Transform) continue;
                var clone = (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                copy.Attach(clone, false);
            }
            copy.Activated(true);
            return copy as T;
        }

        /// <summary>Takes a GameObject out of the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // A component is left in place in this stub, unlike Unity, which removes it from its
            // object.
            if (obj is GameObject gameObject) SceneManager.toDestroy.Add(gameObject);
        }

        public static T FindObjectOfType<T>() where T : class
        {
            var all = FindObjectsOfType<T>();
            return all.Count > 0 ? all[0] : null;
        }

        public static List<T> FindObjectsOfType<T>() where T : class
        {
            var found = new List<T>();
            foreach (var gameObject in SceneManager.objects)
                if (gameObject.activeInHierarchy)
                    foreach (var component in gameObject.components)
                        if (component is T match) found.Add(match);
            return found;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        bool active = true;

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag not defined
        /// in the project.
        /// </summary>
        public string tag = "Untagged";

        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = AddComponent<Transform>();
            if (inScene) SceneManager.objects.Add(this);
        }

        public bool activeInHierarchy => active && inScene && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Activated(!was);
        }

        /// <summary>Wakes the scripts of this object and its active children, or ends their coroutines.</summary>
        internal void Activated(bool on)
        {
            foreach (var component in components.ToArray())
                if (component is MonoBehaviour behaviour)
                {
                    if (on) behaviour.Wake();
                    else SceneManager.StopCoroutines(behaviour);
                }
            foreach (var child in transform.children)
                if (child.gameObject.active) child.gameObject.Activated(on);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
                if (component is T match) return match;
            return null;
        }

        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component, !SceneManager.building);
            return component;
        }

        internal void Attach(Component component, bool wake)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && inScene)
            {
                SceneManager.behaviours.Add(behaviour);
                if (wake && activeInHierarchy) behaviour.Wake();
            }
        }

        /// <summary>The first active object of the scene with this name.</summary>
        public static GameObject Find(string name)
        {
            foreach (var gameObject in SceneManager.objects)
                if (gameObject.activeInHierarchy && gameObject.name == name) return gameObject;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject?.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled => enabled && gameObject != null && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                SceneManager.Send(this, "Awake");
            }
            if (enabled) SceneManager.Send(this, "OnEnable");
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var method = SceneManager.Method(GetType(), methodName);
            var routine = (IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            var coroutine = new Coroutine { owner = this, name = methodName, routine = routine };
            SceneManager.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var coroutine in SceneManager.coroutines)
                if (ReferenceEquals(coroutine.owner, this) && coroutine.name == methodName) coroutine.done = true;
        }

        public void Invoke(string methodName, float time) => SceneManager.invokes.Add(new Invocation { owner = this, name = methodName, due = Time.now + time });

        public void CancelInvoke(string methodName) => SceneManager.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.name == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Transform : Component
    {
        Vector3 angles;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 localPosition;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Each angle kept within 0..360, as Unity reads them back.</summary>
        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Vector3 eulerAngles
        {
            // World angles add parent and local angles component by component, unlike Unity, which
            // composes the rotations.
            get => parent == null ? angles : parent.eulerAngles + angles;
            set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;

        public Transform GetChild(int index) => children[index];

        /// <summary>Hangs this under parent, keeping its local position.</summary>
        public void SetParent(Transform parent)
        {
            // Unity's one-argument SetParent keeps the world position and changes the local one;
            // this stub keeps the local one.
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => localEulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);

        /// <summary>Turns to face the target; a target at the same place leaves the facing.</summary>
        public void LookAt(Transform target)
        {
            var d = target.position - position;
            if (d.magnitude == 0) return;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(-(float)Math.Atan2(d.y, flat) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>A coroutine by method name; it runs on when its wait is over, in scaled time.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal double due;
        internal int frame;
        internal bool done;

        internal void Step()
        {
            frame = Time.frameCount;
            bool more = false;
            SceneManager.Run(() => more = routine.MoveNext());
            if (!more) done = true;
            else due = Time.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    sealed class Invocation
    {
        internal MonoBehaviour owner;
        internal string name;
        internal double due;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }
}
