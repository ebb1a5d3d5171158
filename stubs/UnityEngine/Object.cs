// Stand-in for the Unity engine (Unity is the host of src/ and is not here): objects, components,
// GameObjects with their hierarchy and activity, Instantiate and Destroy. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        internal bool destroyed;

        public virtual string name { get { return ownName; } set { ownName = value; } }

        // A destroyed object equals null and is false, as in Unity.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, null)) return !b;
            if (ReferenceEquals(b, null)) return !a;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives the bare name here; Unity's ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, root => { root.position = position; root.rotation = rotation; });
        }

        static T Instantiate<T>(T original, Action<Transform> place) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            place?.Invoke(copy.transform);
            // References inside the copied hierarchy point at the copies, as Unity does.
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.active = false;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                // MemberwiseClone copies every field, private ones included, and shares lists and
                // arrays with the original, while Unity's Instantiate copies only serialized
                // fields and gives serialized lists and arrays their own copies.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour m) m.awoken = m.started = false;
                if (k is Animator a) a.parameters = new Dictionary<string, bool>(a.parameters);
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform)
            {
                GameObject childCopy = Clone(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.active = child.gameObject.activeSelf;
            }
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Host.Later(Host.destroys, t, () => DestroyNow(obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyNow(c);
                go.transform.SetParent(null, false);
                Host.objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour m && m.awoken)
                {
                    if (m.enabled && c.gameObject.activeInHierarchy) Host.Send(m, "OnDisable");
                    Host.Send(m, "OnDestroy");
                }
                // Destroying a Transform here only marks it destroyed and leaves its object in
                // place; Unity refuses to destroy a Transform and logs an error instead.
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        /// <summary>
        /// Any string is taken as a tag here, where Unity throws when a tag not defined in its tag
        /// list is set.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        // Host side: adding a script wakes it at once on an active object (Awake, then OnEnable).
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m && activeInHierarchy) Host.Wake(m);
            return c;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            return Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            List<GameObject> all = Subtree(this).ToList();
            List<GameObject> before = all.Where(o => o.activeInHierarchy).ToList();
            active = value;
            foreach (GameObject o in all)
                if (o.activeInHierarchy != before.Contains(o))
                    foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToList())
                    {
                        if (o.activeInHierarchy) Host.Wake(m);
                        else if (m.enabled) Host.Send(m, "OnDisable");
                    }
        }

        static IEnumerable<GameObject> Subtree(GameObject o)
        {
            yield return o;
            foreach (Transform child in o.transform)
                foreach (GameObject d in Subtree(child.gameObject)) yield return d;
        }

        // Host side: calls the named method on every script of this object, as Unity's SendMessage.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
                Host.Send(m, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string tag) { return gameObject.tag == tag; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (value == on) return;
                on = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
                    Host.Send(m, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Host.Later(Host.invokes, time, () => { if (this) Host.Send(this, methodName); });
        }

        /// <summary>
        /// The first step runs even on an inactive object and nothing is returned, whereas Unity
        /// returns a Coroutine and does not start one on an inactive object, logging an error.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Run(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            Host.Run(this, (IEnumerator)Host.Send(this, methodName));
        }

        public void StopCoroutine(string methodName)
        {
            Host.Stop(this, methodName);
        }
    }
}
