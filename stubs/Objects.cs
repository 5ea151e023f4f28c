// Stand-in for the Unity engine (UnityEngine), not the engine itself: objects, components and the
// script lifecycle, with only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        /// <summary>Destroys a GameObject, at once or after that much game time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Destroys at once, where Unity waits until the end of the frame. Only GameObjects are
            // handled: a component passed here is left alone, where Unity would remove it.
            if (t > 0f)
                Time.Later(null, t, 0f, () => Destroy(obj));
            else if (obj is GameObject go && go)
                DestroyNow(go);
        }

        static void DestroyNow(GameObject go)
        {
            foreach (var child in go.transform.children.ToList())
                DestroyNow(child.gameObject);
            foreach (var component in go.components)
            {
                if (component is MonoBehaviour script)
                {
                    if (script.isOn)
                    {
                        script.isOn = false;
                        script.Call("OnDisable");
                    }
                    if (script.awoken)
                        script.Call("OnDestroy");
                }
                component.destroyed = true;
            }
            go.destroyed = true;
            go.transform.SetParent(null);
            GameObject.scene.Remove(go);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return GameObject.scene.Where(go => go.activeInHierarchy)
                .Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        /// <summary>Every object of the loaded scene, in the order made.</summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Changes the whole subtree's state first, then runs the scripts' callbacks.</summary>
        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            foreach (var script in Scripts(Subtree()))
                script.Refresh();
        }

        /// <summary>The scripts on these objects, as a copy that callbacks may change the scene under.</summary>
        internal static List<MonoBehaviour> Scripts(IEnumerable<GameObject> objects)
        {
            return objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        internal IEnumerable<GameObject> Subtree()
        {
            return new[] { this }.Concat(transform.children.ToList().SelectMany(child => child.gameObject.Subtree()));
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            (component as MonoBehaviour)?.Refresh();
            return component;
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Calls the method, public or private, on each script; inactive objects get none.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
                return;
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                received |= script.Call(methodName, value);
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Positions here are plain values that ignore the parent, so moving a parent leaves its
        /// children in place, unlike Unity, where children follow.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; (this as MonoBehaviour)?.Refresh(); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, isOn, started;

        /// <summary>Awake the first time the object is active, then OnEnable or OnDisable on a change.</summary>
        internal void Refresh()
        {
            if (destroyed)
                return;
            if (!awoken && gameObject.activeInHierarchy)
            {
                awoken = true;
                Call("Awake");
            }
            bool on = gameObject.activeInHierarchy && enabled;
            if (on != isOn)
            {
                isOn = on;
                Call(on ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>The script's method of that name, public or private.</summary>
        MethodInfo Method(string methodName)
        {
            return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>Calls a method by name; false when the script has none. Errors are logged, as in Unity.</summary>
        internal bool Call(string methodName, object value = null)
        {
            var method = Method(methodName);
            if (method == null)
                return false;
            try
            {
                int count = method.GetParameters().Length;
                if (count > 0 && value == null)
                    throw new ArgumentException(methodName + " needs a value");
                method.Invoke(this, count == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                var error = e is TargetInvocationException ? e.InnerException : e;
                Debug.Log(error.GetType().Name + " in " + GetType().Name + "." + methodName + ": " + error.Message);
            }
            return true;
        }

        public void Invoke(string methodName, float time)
        {
            Time.Later(this, time, 0f, () => Call(methodName), methodName);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Time.Later(this, time, repeatRate, () => Call(methodName), methodName);
        }

        public void CancelInvoke(string methodName)
        {
            Time.Cancel(this, methodName);
        }

        public void StartCoroutine(string methodName)
        {
            // Runs the routine up to its first yield at once. Only WaitForSeconds delays a step;
            // any other yield resumes on the next frame.
            Resume((IEnumerator)Method(methodName).Invoke(this, null));
        }

        void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                Time.Later(this, (routine.Current as WaitForSeconds)?.seconds ?? 0f, 0f, () => Resume(routine));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
