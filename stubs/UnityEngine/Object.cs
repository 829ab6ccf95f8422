// A plain stand-in for the Unity engine, not Unity's code: objects, components and transforms,
// written from what the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy((GameObject)obj, t);

        // Copies the original's whole object with its children and components, points the
        // references inside the copy at the copy's own parts and puts it into the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var root = (GameObject)((original as Component)?.gameObject ?? original as GameObject).Copy(map);
            foreach (var copy in map.Values)
            {
                for (var type = copy.GetType(); type != typeof(object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(copy) is Object value && map.TryGetValue(value, out var own))
                        {
                            field.SetValue(copy, own);
                        }
                    }
                }
                if (copy is GameObject gameObject)
                {
                    Engine.Scene.Add(gameObject);
                }
            }
            root.name += "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            return (T)map[original];
        }

        internal virtual Object Copy(Dictionary<Object, Object> map) => map[this] = (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true;

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Scene.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return default;
            }
            return new[] { GetComponent<T>() }.Concat(transform.children.Select(c => c.gameObject.GetComponentInChildren<T>(includeInactive)))
                .FirstOrDefault(c => c != null);
        }

        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string value) => tag == value;

        public static GameObject FindGameObjectWithTag(string value) => Engine.Scene.Find(g => g.tag == value && g.activeInHierarchy);

        public static GameObject Find(string value) => Engine.Scene.Find(g => g.name == value && g.activeInHierarchy);

        internal override Object Copy(Dictionary<Object, Object> map)
        {
            var copy = (GameObject)base.Copy(map);
            copy.components = components.ConvertAll(c => (Component)c.Copy(map));
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    // A parent and a local position and z angle in degrees; a child follows and turns with it.
    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        private Vector3 localPosition;
        private float localAngle;

        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        private float angle => localAngle + (parent is null ? 0 : parent.angle);

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + Turn(localPosition, parent.angle);
            set => localPosition = parent is null ? value : Turn(value - parent.position, -parent.angle);
        }

        public Quaternion rotation
        {
            get => new Quaternion(angle);
            set => localAngle = value.z - (parent is null ? 0 : parent.angle);
        }

        public Vector3 eulerAngles
        {
            get => new Vector3(0, 0, angle);
            set => rotation = new Quaternion(value.z);
        }

        public Vector3 up => Turn(new Vector3(0, 1, 0), angle);

        private static Vector3 Turn(Vector3 v, float degrees)
        {
            var a = degrees * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)), v.z);
        }

        internal override Object Copy(Dictionary<Object, Object> map)
        {
            var copy = (Transform)base.Copy(map);
            copy.children = children.ConvertAll(c =>
            {
                c.gameObject.Copy(map);
                return (Transform)map[c];
            });
            return copy;
        }
    }
}
