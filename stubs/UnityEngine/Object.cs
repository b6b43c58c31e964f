// Stand-in for the engine's UnityEngine.Object, GameObject and Component: the scene graph that the scripts
// walk. Not the engine; only the members the scripts call, behaving as they expect.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal virtual bool IsGone
        {
            get { return destroyed; }
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.IsGone;
            bool yNull = ReferenceEquals(y, null) || y.IsGone;
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsGone;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }

        internal Object ShallowCopy()
        {
            return (Object)MemberwiseClone();
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed here and any other Object, a component included, is
            // ignored, whereas Unity's Destroy on a component removes that component from its
            // object.
            if (obj is GameObject go)
                Engine.DestroyAtEndOfFrame(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            GameObject copy = Engine.Clone(source, out Dictionary<Object, Object> map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.RefreshActive(copy);
            return (T)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keptOnLoad;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Engine.Register(this);
            // Every new object here gets a RectTransform as its first component, which the
            // transform property reads; in Unity a plain new GameObject gets an ordinary
            // Transform.
            AddComponent<RectTransform>();
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.active)
                        return false;
                return !destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed)
                return;
            active = value;
            Engine.RefreshActive(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.Attach(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            // The object's own component is returned here even when the object is inactive, while
            // Unity returns a component only from an active GameObject.
            T found = GetComponent<T>();
            if (found != null)
                return found;
            foreach (Transform child in transform.children)
            {
                if (!child.gameObject.active)
                    continue;
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        internal override bool IsGone
        {
            get { return destroyed || owner.destroyed; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
