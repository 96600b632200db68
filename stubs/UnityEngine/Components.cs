// Stand-in for the engine components the game only sets and reads back: Animator, Animation,
// AudioSource, ParticleSystem, Renderer, Material and TrailRenderer. No sound, animation or drawing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal Dictionary<string, object> values = new Dictionary<string, object>();
        public string state = "";
        public void SetBool(string name, bool value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
        public float GetFloat(string name) => values.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetInteger(string name, int value) => values[name] = value;
        public int GetInteger(string name) => values.TryGetValue(name, out var v) && v is int i ? i : 0;
        /// <summary>A trigger stays set until read back, as no state machine consumes it here.</summary>
        public void SetTrigger(string name) => values[name] = "trigger";
        /// <summary>
        /// The state switches at once and transitionDuration is ignored, while Unity blends into
        /// the new state over that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { name = state };
        public IEnumerable<KeyValuePair<string, object>> Parameters => values;
    }
    public struct AnimatorStateInfo
    {
        internal string name;
        public bool IsName(string n) => name == n;
    }

    public class AnimationState { public float speed = 1f; }
    public class Animation : Behaviour
    {
        internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string clip = "";
        /// <summary>
        /// An unknown name gets a new state with speed 1 here, where Unity gives null.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        /// <summary>
        /// Always returns true, while Unity returns false when the clip can't be played.
        /// </summary>
        public bool Play(string name) { clip = name; return true; }
        public void CrossFade(string name, float fadeLength = 0.3f) => clip = name;
        public void Stop(string name) { if (clip == name) clip = ""; }
        public void Stop() => clip = "";
        /// <summary>
        /// Stays true until Stop or another clip, since nothing ever ends a clip here; in Unity a
        /// clip that does not loop stops playing at its end.
        /// </summary>
        public bool IsPlaying(string name) => clip == name;
        internal override void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            base.CopyFrom(source, map);
            states = new Dictionary<string, AnimationState>();
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1f;
        public int plays;
        public void Play() => plays++;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        bool emitting = true;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public EmissionModule emission => new EmissionModule { system = this };
        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material(string name) { this.name = name; }
    }
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }
    public class TrailRenderer : Renderer { }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        /// <summary>Reaches the target at once: nothing is drawn to fade.</summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => color = useAlpha ? targetColor : new Color(targetColor.r, targetColor.g, targetColor.b, color.a);
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => color = new Color(color.r, color.g, color.b, alpha);
    }
    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic
    {
        float fill = 1f;
        /// <summary>Kept within 0..1, as the engine keeps it.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
