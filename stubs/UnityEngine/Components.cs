// A plain stand-in for the Unity engine: the built-in components that src/ uses. No physics, sound or
// rendering happens; each keeps the state that the scripts set, for the host to show.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force * Time.deltaTime; }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Animator : Component
    {
        public string state;
        public Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, isPlaying;
        public float volume = 1;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Material : Object
    {
        public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// This stub ignores the type. In Unity, AddComponent also adds the required component when
        /// the object lacks it.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
