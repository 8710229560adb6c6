// Stand-in for the Unity engine's components that the game's scripts only set and read
// (UnityEngine, UnityEngine.UI): camera, animator, audio, particles, renderer and the uGUI
// widgets. They hold values; nothing is drawn or played. Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;

        // Casts from the camera along its forward, whatever the viewport point.
        public Ray ViewportPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public List<AudioClip> played = new List<AudioClip>();
        public void Play() { played.Add(clip); }
        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }

    public class AudioListener : Behaviour { }
    public class NavMeshAgent : Behaviour { }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class ParticleSystem : Component
    {
        public float duration = 1f;
        [NonSerialized] float dogum;
        internal override void Eklendi() { if (go.world != null) dogum = go.world.time; }
        // Alive for its duration after it was made.
        public bool IsAlive() { return Time.time - dogum < duration; }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        // With the anchors at one point the rect is the size itself.
        public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal) sizeDelta.x = size;
            else sizeDelta.y = size;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class InputField : Behaviour
    {
        public string text = "";
        public Graphic placeholder;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
