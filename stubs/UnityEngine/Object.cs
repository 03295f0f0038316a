// Stand-in for the game engine's object model (objects, components, scripts, transforms), not the
// engine itself.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// A new working copy of a prefab made with Engine.Prefab.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            // Only objects made with Engine.Prefab can be copied here, since the copy reruns their
            // builder; Unity clones any object.
            return Engine.Copy(original);
        }

        /// <summary>
        /// Removes a GameObject at once and ignores other objects such as components, unlike Unity,
        /// which destroys either at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                Engine.Remove(go);
                go.transform.SetParent(null);
            }
        }

        /// <summary>
        /// The first such component on an object active in the loaded scene.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
            {
                T found = go.GetComponent<T>();
                if (found != null && go.activeInHierarchy)
                {
                    return found;
                }
            }
            return null;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal Func<GameObject> prefab;
        bool active = true;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            // Deactivating calls no OnDisable here, unlike Unity.
            active = value;
            if (value && !Engine.loading)
            {
                Engine.Enable(this);
            }
        }

        /// <summary>
        /// A Transform (or RectTransform) replaces the object's transform; add it before parenting.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is Transform)
            {
                components.Remove(transform);
                transform = component as Transform;
            }
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return component as T;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            List<T> list = new List<T>();
            foreach (Component component in components)
            {
                if (component is T)
                {
                    list.Add(component as T);
                }
            }
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(routine);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Position without rotation or scale: a child's position is its parent's plus its own.
    /// Enumerating a transform gives its children in sibling order.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>
        /// worldPositionStays is ignored and localPosition kept, so the world position changes,
        /// whereas Unity with true keeps the world position.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = p;
            if (p != null)
            {
                p.children.Add(this);
            }
        }

        public void SetAsLastSibling()
        {
            if (parent != null)
            {
                parent.children.Remove(this);
                parent.children.Add(this);
            }
        }

        /// <summary>
        /// Turns toward the target: pitch about x, then yaw about y, in degrees.
        /// </summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float pitch = -Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
            eulerAngles = new Vector3(pitch, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(children).GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin, anchorMax, sizeDelta, anchoredPosition, offsetMax;

        public Rect rect
        {
            get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); }
        }
    }
}
