// A plain stand-in for the Unity engine: the scene and the frame loop, which the host calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invoke { public MonoBehaviour owner; public string method; public float due, rate; }

        /// <summary>The objects in the scene, active or not.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        /// <summary>Frames played, the current one included, and the time at its end.</summary>
        internal static int frame;
        internal static float time => frame * Time.deltaTime;

        /// <summary>Plays one frame of 1/50 s in Unity's order.</summary>
        public static void Frame()
        {
            frame++;
            foreach (var s in Scripts().Where(s => !s.woke).ToList())
            {
                if (!s.gameObject.activeSelf) continue;
                s.woke = true;
                s.Call("Awake");
                s.Call("OnEnable");
            }
            foreach (var s in Scripts().Where(s => s.woke && !s.started).ToList())
            {
                s.started = true;
                s.Call("Start");
            }
            void Each(string name)
            {
                foreach (var s in Scripts().Where(s => s.started).ToList())
                    if (s.gameObject.activeSelf) s.Call(name);
            }
            Each("FixedUpdate");
            Each("Update");
            foreach (var c in coroutines.ToList())
                if (c.frame < frame && c.owner.gameObject.activeSelf && !c.routine.MoveNext()) coroutines.Remove(c);
            foreach (var i in invokes.ToList())
                if (i.due <= time + 0.001f && invokes.Contains(i))
                {
                    i.due += i.rate;
                    i.owner.Call(i.method);
                }
            Each("LateUpdate");
            foreach (var d in destroys.Where(d => d.due <= time + 0.001f).ToList())
            {
                destroys.Remove(d);
                Object.Destroy(d.obj);
            }
            Input.pressed.Clear();
        }

        /// <summary>Empties the scene and restarts the clock and the input, as loading another scene does.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            Input.held.Clear();
            Input.pressed.Clear();
            Input.axes.Clear();
            frame = 0;
        }

        static IEnumerable<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>());
    }
}
