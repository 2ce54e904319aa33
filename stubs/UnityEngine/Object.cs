// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Transform,
// RectTransform, Behaviour and MonoBehaviour. Not Unity: a plain model written from what the game's
// scripts call, so that they can run; StandIn.cs drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only a null check here; Unity's conversion also gives false for an object that has been
    /// destroyed.
    /// </summary>
    public class Object
    {
        static int lastId;
        int id = ++lastId;
        string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return id; }

        internal void NewId() { id = ++lastId; }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !ReferenceEquals(a, b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return id; }

        /// <summary>Clones a GameObject with its children and its scripts' field values.</summary>
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be cloned here, and a component argument throws
            // InvalidCastException, where Unity clones that component's GameObject. Script fields
            // are copied shallowly by MemberwiseClone, so references to objects inside the cloned
            // hierarchy are not remapped to the copies as Unity remaps them.
            return ((GameObject)original).Clone(null, original.name + "(Clone)");
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Attach(new RectTransform());
            StandIn.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            StandIn.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.type) == null) AddComponent(required.type);
            }
            Component component = (Component)Activator.CreateInstance(type);
            StandIn.SetSerializedDefaults(component);
            Attach(component);
            StandIn.Refresh(this);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        /// <summary>Calls the named method on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // Unlike Unity, no error is logged when no script has the method, and inactive objects
            // still get the message.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
            {
                StandIn.Send(script, methodName, value);
            }
        }

        public static GameObject FindWithTag(string tag)
        {
            // An undefined tag just gives null here; Unity throws.
            return StandIn.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        internal GameObject Clone(Transform parent, string cloneName)
        {
            GameObject copy = new GameObject(cloneName) { tag = tag, active = false };
            foreach (Component component in components.Skip(1))
            {
                Component c = component.Copy();
                c.NewId();
                if (c is MonoBehaviour script) script.awoken = script.live = script.started = false;
                copy.Attach(c);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Clone(copy.transform, child.name);
            }
            copy.transform.parent = parent;
            copy.SetActive(active);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (value == parentTransform) return;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                StandIn.Refresh(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; StandIn.Refresh(gameObject); }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)StandIn.Send(this, methodName));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            StandIn.routines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal float resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>Runs to the next yield; a WaitForSeconds resumes after that much game time.</summary>
        internal void Step()
        {
            try
            {
                done = !routine.MoveNext();
            }
            catch (Exception e)
            {
                done = true;
                StandIn.Report(e);
            }
            if (!done)
            {
                // Any yielded value other than WaitForSeconds resumes on the next frame, a yielded
                // Coroutine included; Unity waits for a yielded coroutine to finish.
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
