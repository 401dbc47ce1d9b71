// A plain stand-in for the Unity engine: materials, text, sound and animation, as values kept and
// clocks run by the frame loop. Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Vector2 mainTextureOffset;

        public Color color
        {
            get => GetColor("_Color");
            set => SetColor("_Color", value);
        }

        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : new Color(1, 1, 1, 1);

        public void SetColor(string name, Color value) => colors[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float f) ? f : 0;

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class Renderer : Component
    {
        private Material assigned;

        public Material material
        {
            get => assigned ??= new Material();
            set => assigned = value;
        }

        // A text's bounds widen by a tenth for each character; anything else is a unit cube.
        public Bounds bounds
        {
            get
            {
                TextMesh text = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
                return new Bounds { size = new Vector3(text == null ? 1 : 0.1f * text.text.Length, 1, 1) };
            }
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Camera : Behaviour
    {
        public static Camera main => (Camera)Scene.objects.Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent(typeof(Camera))).FirstOrDefault(c => c != null);
    }

    public class AudioClip : Object
    {
        public float length = 1;
        public bool isReadyToPlay => true;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private float left;
        private bool oneShot;

        public bool isPlaying => left > 0;

        public void Play() => left = clip == null ? 0 : clip.length;

        public void Stop() => left = 0;

        // A temporary object that plays the clip once and is removed when it ends.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject one = new GameObject("One shot audio");
            one.transform.position = position;
            AudioSource source = (AudioSource)one.AddComponent("AudioSource");
            source.clip = clip;
            source.oneShot = true;
            source.Play();
        }

        internal void Step(float deltaTime)
        {
            left -= deltaTime;
            if (oneShot && left <= 0) Destroy(gameObject);
        }
    }

    public class AnimationState
    {
        public float speed = 1;
        internal float length, time;
    }

    // Play() plays the first clip added; a clip ends once its length has run at its state's speed.
    public class Animation : Behaviour
    {
        private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        private string defaultClip;
        private AnimationState playing;

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

        public bool isPlaying => playing != null;

        // For the host, which Unity's editor would be: a clip of that name and length in seconds.
        public void AddClip(string name, float length)
        {
            states[name] = new AnimationState { length = length };
            defaultClip ??= name;
        }

        public void Play()
        {
            playing = states[defaultClip];
            playing.time = 0;
        }

        public void Stop() => playing = null;

        internal void Step(float deltaTime)
        {
            if (playing != null && (playing.time += deltaTime * playing.speed) >= playing.length) playing = null;
        }

        internal override Component Copy()
        {
            Animation copy = (Animation)base.Copy();
            copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { speed = s.Value.speed, length = s.Value.length });
            copy.playing = null;
            return copy;
        }
    }
}
