// Stand-in for the Unity engine's object model: objects, game objects, components and transforms
// with tags, activity, copying and destruction that work for real. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private bool _destroyed;

        public string name { get; set; }

        internal bool IsDestroyed
        {
            get { return _destroyed; }
        }

        internal virtual void MarkDestroyed()
        {
            _destroyed = true;
        }

        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            Engine.Destroy(obj);
        }

        public static void Destroy(Object obj, float delay)
        {
            // The delay is ignored, so the object goes at once; Unity destroys it after the given
            // seconds.
            Destroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Destroy(obj);
        }

        /// <summary>
        /// Does nothing here; Unity keeps the target across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Only objects in the scene count: not inactive ones, nor prefabs.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.GameObjects)
            {
                T component = go.activeInHierarchy ? go.FindComponent<T>() : null;
                if (component != null)
                {
                    return component;
                }
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        /// <summary>
        /// A game object (or a component's game object) is copied with its children and
        /// components, and wakes once the copy is whole. A component's copy gets the original's
        /// values, lists and references, with references into the copied tree pointing at their
        /// copies; other objects it holds (events, helpers) are its own, as its constructor made
        /// them. Any other object is copied member by member.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : original as GameObject;
            if (source == null)
            {
                Object asset = (Object)original.MemberwiseClone();
                asset.name = original.name + "(Clone)";
                if (Placeholder.IsPlaceholder(original))
                {
                    Placeholder.Mark(asset);
                }
                return asset;
            }
            Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = GameObject.CopyTree(source, null, copies);
            foreach (KeyValuePair<object, object> pair in copies)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, copies);
                }
            }
            root.SetActive(source.activeSelf || Placeholder.IsPrefab(source));
            return component != null ? (Object)copies[component] : root;
        }

        public static implicit operator bool(Object exists)
        {
            return !ReferenceEquals(exists, null) && !exists._destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a._destroyed;
            bool bNull = ReferenceEquals(b, null) || b._destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name ?? GetType().Name;
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> copies)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                // Every field of these kinds is copied, private ones too; Unity copies only
                // serialized fields and leaves the rest as the constructor set them.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (IsCopied(field.FieldType))
                    {
                        field.SetValue(to, Remap(value, copies));
                    }
                    else if (value != null && IsCopiedList(field.FieldType))
                    {
                        IList list = (IList)value;
                        IList copy = field.FieldType.IsArray
                            ? Array.CreateInstance(field.FieldType.GetElementType(), list.Count)
                            : (IList)Activator.CreateInstance(field.FieldType);
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (copy.IsFixedSize)
                            {
                                copy[i] = Remap(list[i], copies);
                            }
                            else
                            {
                                copy.Add(Remap(list[i], copies));
                            }
                        }
                        field.SetValue(to, copy);
                    }
                }
            }
        }

        private static bool IsCopied(Type type)
        {
            return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type);
        }

        private static bool IsCopiedList(Type type)
        {
            if (type.IsArray)
            {
                return IsCopied(type.GetElementType());
            }
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) &&
                IsCopied(type.GetGenericArguments()[0]);
        }

        private static object Remap(object value, Dictionary<object, object> copies)
        {
            object copy;
            return value is Object && copies.TryGetValue(value, out copy) ? copy : value;
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            transform = new Transform();
            transform.Attach(this);
            _components.Add(transform);
            Engine.Register(this);
        }

        public string tag { get; set; }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!_activeSelf)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        internal IList<Component> Components
        {
            get { return _components; }
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component that has it; native code
        /// delivers its events this way.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in _components.ToArray())
            {
                System.Reflection.MethodInfo method = component.GetType().GetMethod(methodName,
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                // A component without the method is skipped silently; Unity by default logs an
                // error when no component receives the message.
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            _activeSelf = value;
            Engine.ActiveChanged(this);
        }

        public bool CompareTag(string otherTag)
        {
            return tag == otherTag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.Attach(this);
            _components.Add(component);
            Engine.ComponentAdded(component);
            return component;
        }

        /// <summary>
        /// On a placeholder, a missing component of a type that can be made is added.
        /// </summary>
        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in _components)
            {
                if (!component.IsDestroyed && type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return CanAddTo(type) ? AddComponent(type) : null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in _components)
            {
                if (!component.IsDestroyed && component is T)
                {
                    found.Add((T)(object)component);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// On a placeholder, inactive children count too, and a missing component of a type that
        /// can be made is added to the placeholder itself.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>(Placeholder.IsPlaceholder(this));
            if (found.Length > 0)
            {
                return found[0];
            }
            return CanAddTo(typeof(T)) ? (T)(object)AddComponent(typeof(T)) : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(GetComponents<T>());
            }
            foreach (Transform child in transform)
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return found.ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            foreach (GameObject go in Engine.GameObjects)
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            // A tag that is not defined gives an empty array here, while Unity throws.
            foreach (GameObject go in Engine.GameObjects)
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.GameObjects)
            {
                // Only whole names match here; Unity also takes a path with '/' through the
                // hierarchy.
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal override void MarkDestroyed()
        {
            base.MarkDestroyed();
            foreach (Component component in _components)
            {
                component.MarkDestroyed();
            }
        }

        internal T FindComponent<T>() where T : Object
        {
            T[] found = GetComponents<T>();
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Copies this object with its children and components, without waking any: the copy of
        /// the root, named "(Clone)", stays inactive until the caller activates it. Component
        /// values are left to the caller; copies maps each original to its copy.
        /// </summary>
        internal static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> copies)
        {
            GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
            copy.tag = source.tag;
            copy._activeSelf = parent != null && source._activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.position = source.transform.position;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            if (Placeholder.IsPlaceholder(source))
            {
                Placeholder.Mark(copy);
            }
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source._components)
            {
                if (!(component is Transform) && !component.IsDestroyed)
                {
                    Component added = (Component)Activator.CreateInstance(component.GetType(), true);
                    added.Attach(copy);
                    copy._components.Add(added);
                    copies[component] = added;
                }
            }
            foreach (Transform child in source.transform)
            {
                CopyTree(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        private bool CanAddTo(Type type)
        {
            return Placeholder.IsPlaceholder(this) && typeof(Component).IsAssignableFrom(type) &&
                !type.IsAbstract && type != typeof(Transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        internal void Attach(GameObject owner)
        {
            gameObject = owner;
            name = owner.name;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>(false);
        }

        public bool CompareTag(string otherTag)
        {
            return gameObject.tag == otherTag;
        }
    }

    public class Transform : Component, IEnumerable<Transform>
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        /// <summary>
        /// position and localPosition are stored apart and never derived from each other or from
        /// the parent, unlike Unity, where setting one changes the other.
        /// </summary>
        public Vector3 position { get; set; }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 eulerAngles { get; set; }

        public Vector3 localEulerAngles
        {
            // Always equal to eulerAngles here; in Unity they differ under a rotated parent.
            get { return eulerAngles; }
            set { eulerAngles = value; }
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 scale = _parent == null ? Vector3.one : _parent.lossyScale;
                return new Vector3(scale.x * localScale.x, scale.y * localScale.y, scale.z * localScale.z);
            }
        }

        /// <summary>
        /// From world to this transform's space; the stand-in keeps position and scale, not
        /// rotation.
        /// </summary>
        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                Vector3 scale = lossyScale;
                Vector3 inverse = new Vector3(1f / scale.x, 1f / scale.y, 1f / scale.z);
                return Matrix4x4.TranslateScale(new Vector3(-position.x * inverse.x, -position.y * inverse.y,
                    -position.z * inverse.z), inverse);
            }
        }

        /// <summary>
        /// The blue axis, from the rotation's pitch (x) and yaw (y).
        /// </summary>
        public Vector3 forward
        {
            get
            {
                double pitch = eulerAngles.x * Math.PI / 180.0;
                double yaw = eulerAngles.y * Math.PI / 180.0;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch),
                    (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }

        public void LookAt(Transform target)
        {
            if (target == null)
            {
                return;
            }
            Vector3 direction = target.position - position;
            double flat = Math.Sqrt(direction.x * direction.x + direction.z * direction.z);
            eulerAngles = new Vector3((float)(-Math.Atan2(direction.y, flat) * 180.0 / Math.PI),
                (float)(Math.Atan2(direction.x, direction.z) * 180.0 / Math.PI), 0f);
        }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public void SetParent(Transform newParent)
        {
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            _parent = newParent;
            if (newParent != null)
            {
                newParent._children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        /// <summary>
        /// The name may be a path ("a/b"). Under a placeholder, a missing child is made as a
        /// placeholder.
        /// </summary>
        public Transform Find(string childName)
        {
            Transform found = this;
            foreach (string part in childName.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in found._children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null && Placeholder.IsPlaceholder(found.gameObject))
                {
                    GameObject made = new GameObject(part);
                    Placeholder.Mark(made);
                    made.transform.SetParent(found);
                    next = made.transform;
                }
                if (next == null)
                {
                    return null;
                }
                found = next;
            }
            return found;
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t._parent)
            {
                if (t == parent)
                {
                    return true;
                }
            }
            return false;
        }

        public void Rotate(Vector3 eulers)
        {
            // % keeps the sign, so angles can end up negative; Unity reports eulerAngles between 0
            // and 360.
            eulerAngles = new Vector3((eulerAngles.x + eulers.x) % 360f, (eulerAngles.y + eulers.y) % 360f,
                (eulerAngles.z + eulers.z) % 360f);
        }

        public IEnumerator<Transform> GetEnumerator()
        {
            return new List<Transform>(_children).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                Engine.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && gameObject.activeInHierarchy; }
        }
    }
}
