// Stand-in for the engine: the base object and the game object, written from what the game's
// scripts call. A destroyed object compares equal to null.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies a game object with its children and components; the copy comes out active.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = ((GameObject)(Object)original).CloneTree(map);
            foreach (var c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(World.Fields))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Unity gives the copy the original's active state, so a copy of an inactive original
            // stays inactive there. Here every copy is activated.
            copy.active = true;
            World.AwakeTree(copy);
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj, float t = 0f) => World.destroys.Add((obj, World.scaledTime + t));

        public static void DestroyImmediate(Object obj) => World.Kill(obj);

        public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).keepOnLoad = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keepOnLoad;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            World.objects.Add(this);
        }

        /// <summary>Activating wakes the components that have not woken yet, here and below.</summary>
        public void SetActive(bool value)
        {
            active = value;
            World.AwakeTree(this);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T found) return found;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform)
            {
                if (!child.gameObject.activeSelf) continue;
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            // As the engine's serializer does, public list fields start empty rather than null.
            for (Type t = typeof(T); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(World.Fields))
                    if (f.IsPublic && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
                        f.SetValue(c, Activator.CreateInstance(f.FieldType));
            components.Add(c);
            World.Awake(c);
            return c;
        }

        /// <summary>
        /// A name containing slashes is compared whole here, whereas Unity's GameObject.Find reads
        /// slashes as a path through parents and children.
        /// </summary>
        public static GameObject Find(string name) => World.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => World.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name. Unity gives the root of an instantiated copy the
            // suffix "(Clone)", so finding it by the original's name would miss it there.
            var copy = new GameObject(name) { tag = tag, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (var c in components.Skip(1))
            {
                Component clone = c.Clone();
                map[c] = clone;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform)
            {
                Transform childCopy = child.gameObject.CloneTree(map).transform;
                childCopy.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy);
            }
            return copy;
        }
    }
}
