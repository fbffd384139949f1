// Stand-in for UnityEngine.Animation: keeps its states and which one plays, advanced by game time; moves nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        [System.NonSerialized] AnimationState playing;
        float startedAt;

        public AnimationClip clip;
        public WrapMode wrapMode;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                // An unknown name makes a new state here; Unity returns null for it.
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name, wrapMode = wrapMode };
                return s;
            }
        }

        public bool Play() { return Play(clip != null ? clip.name : "Default"); }
        public bool Play(string name)
        {
            playing = this[name];
            playing.enabled = true;
            playing.time = 0;
            startedAt = Time.time;
            Engine.Output("[animation] " + gameObject.name + " plays " + name);
            return true;
        }

        public bool isPlaying { get { return playing != null && (playing.wrapMode == WrapMode.Loop || Time.time - startedAt < playing.length); } }
        public bool IsPlaying(string name) { return isPlaying && playing.name == name; }
        /// <summary>
        /// Empty here; Unity applies the current state's pose.
        /// </summary>
        public void Sample() { }
    }
}
