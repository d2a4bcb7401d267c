// A stand-in for the Unity engine: the objects, components and the frame loop that the scripts
// run in, with only the members that the project calls. No renderer or audio.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the frames that call the scripts' messages; one frame lasts step seconds.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(float time, Action run)> pending = new List<(float, Action)>();
        static float now;

        /// <summary>
        /// Runs frames for the given time (at least one), counted without timeScale.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / step));

            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        static void Frame()
        {
            MonoBehaviour[] scripts = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();

            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }

            if (Time.timeScale > 0)
            {
                Send(scripts, "FixedUpdate");

                foreach (Rigidbody2D body in objects.SelectMany(o => o.GetComponents<Rigidbody2D>()).ToArray())
                {
                    body.transform.position += (Vector3)(body.velocity * step);
                }
            }

            Send(scripts, "Update");
            Send(scripts, "OnGUI");

            now += step * Time.timeScale;

            foreach (var due in pending.Where(p => p.time <= now).ToList())
            {
                pending.Remove(due);
                due.run();
            }
        }

        static void Send(MonoBehaviour[] scripts, string message)
        {
            foreach (MonoBehaviour script in scripts)
            {
                script.Call(message);
            }
        }

        // Runs at the end of the frame in which the time is due; at once without a time.
        internal static void Later(float seconds, Action run)
        {
            if (seconds > 0)
            {
                pending.Add((now + seconds, run));
            }
            else
            {
                run();
            }
        }

        internal static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
            gameObject.destroyed = true;

            foreach (GameObject child in objects.Where(o => o.transform.parent == gameObject.transform).ToList())
            {
                Remove(child);
            }
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // False for null and for a destroyed object, as in Unity.
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.tag = original.tag;
            clone.layer = original.layer;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Debug.Log("Instantiate " + clone.name + " at " + position);
            return clone;
        }

        /// <summary>
        /// Removes the object after t seconds, at once without t.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0)
        {
            Engine.Later(t, () =>
            {
                if (obj)
                {
                    Debug.Log("Destroy " + obj.name);
                    Engine.Remove(obj);
                }
            });
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool kept;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return GetComponents<T>().FirstOrDefault();
        }

        /// <summary>
        /// In the order they were added.
        /// </summary>
        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Calls the method on each script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
            {
                script.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public Transform parent;

        /// <summary>
        /// A child's position follows its parent's position and localScale. Only objects without a
        /// parent are moved by setting it.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.localScale, localPosition); }
            set { localPosition = value; }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // The Invoke calls still to come, by method name.
        readonly List<(string name, Action run)> invokes = new List<(string, Action)>();

        public void Invoke(string methodName, float time)
        {
            Action run = null;
            run = () =>
            {
                if (invokes.Remove((methodName, run)))
                {
                    Call(methodName);
                }
            };
            invokes.Add((methodName, run));
            Engine.Later(time, run);
        }

        public bool IsInvoking(string methodName)
        {
            return invokes.Exists(invoke => invoke.name == methodName);
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(invoke => invoke.name == methodName);
        }

        /// <summary>
        /// Calls a message by name, private or public, as Unity does; none once destroyed.
        /// </summary>
        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            if (method != null && !gameObject.destroyed)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
            }
        }
    }
}
