// A plain stand-in for the Unity engine: scene objects and their components, written from what src/ calls.
// No hierarchy: an object is active when its activeSelf is.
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

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = original.transform.localScale;
            // Fields are copied shallowly by CloneFor, so a clone's references still point at the
            // original's objects. Unity redirects references to objects inside the copied
            // hierarchy onto their copies.
            foreach (var c in original.components)
                if (!(c is Transform)) clone.components.Add(c.CloneFor(clone));
            return clone;
        }

        /// <summary>
        /// This takes effect at once and only removes GameObjects; a component passed here stays
        /// attached. Unity destroys at the end of the frame and also destroys single components.
        /// </summary>
        public static void Destroy(Object obj) { Engine.objects.Remove(obj as GameObject); }

        public static void Destroy(Object obj, float t) { Engine.destroys.Add((obj, Engine.time + t)); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is called, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components) if (c is T t) return t;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, transform = transform };
            components.Add(c);
            return c;
        }

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.activeSelf && o.name == name);
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb) mb.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.transform = owner.transform;
            if (c is MonoBehaviour mb) mb.woke = mb.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool woke, started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls this script's own method of that name, private or public, if it has one.</summary>
        internal void Call(string methodName, object value = null)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException); }
        }

        /// <summary>Runs the coroutine to its first yield now; the frame loop resumes it on later frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.coroutines.Add((this, routine, Engine.frame));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, due = Engine.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(xAngle, yAngle, zAngle); }

        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
    }
}
