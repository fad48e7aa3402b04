// Stand-in for the Unity engine (UnityEngine.dll): animation and sound. No pose is computed and
// no sound is made: an Animation keeps which clips play and for how long, and every clip an
// AudioSource plays is logged by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationClip : Object
    {
        public float length = 1;
    }

    public class AnimationState
    {
        public string name;
        public float length;
        public int layer;
        public float speed = 1;
        public float time;
        public WrapMode wrapMode;
        /// <summary>True while the clip plays.</summary>
        public bool enabled;

        internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
    }

    public class Animation : Behaviour, IEnumerable
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] { get { return states.TryGetValue(name, out var s) ? s : null; } }

        public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState { name = newName, length = clip.length };
        }

        /// <summary>Plays the clip and stops the others on its layer; one already playing goes on.</summary>
        public bool Play(string animation)
        {
            var state = this[animation];
            if (state == null)
                return false;
            foreach (var other in states.Values.Where(s => s != state && s.layer == state.layer))
                other.enabled = false;
            if (!state.enabled)
                state.time = 0;
            state.enabled = true;
            return true;
        }

        public void Stop(string name)
        {
            if (states.TryGetValue(name, out var s))
                s.enabled = false;
        }

        public void Stop()
        {
            foreach (var s in states.Values)
                s.enabled = false;
        }

        public bool IsPlaying(string name) { return this[name]?.enabled == true; }

        public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }

        internal void Step(float deltaTime)
        {
            foreach (var s in states.Values.Where(s => s.enabled))
            {
                s.time += deltaTime * s.speed;
                if (s.wrapMode != WrapMode.Loop && s.time >= s.length)
                    s.enabled = false;
            }
        }

        internal override Component Copy()
        {
            var copy = (Animation)base.Copy();
            copy.states = states.ToDictionary(p => p.Key, p => p.Value.Copy());
            return copy;
        }
    }

    public class AudioClip : Object
    {
        public float length = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float minDistance = 1;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true here until Stop, unlike Unity, where it turns false once a clip
            // that does not loop has played to its end.
            isPlaying = enabled;
            Played(enabled ? clip : null);
        }

        public void Stop() { isPlaying = false; }

        /// <summary>
        /// volumeScale is ignored in this stub, unlike Unity, which scales the clip's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { Played(enabled ? clip : null); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Played(clip); }

        static void Played(AudioClip clip)
        {
            if (clip)
                Host.Log("sound " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
