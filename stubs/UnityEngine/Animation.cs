// Stand-in for UnityEngine's animation and particles (Animator, Animation, AnimationState, AnimationClip, ParticleSystem, old ParticleEmitter/ParticleAnimator): plain, moves nothing, but runs states for their clip length in game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public struct AnimatorStateInfo
    {
        int full; float norm;
        internal AnimatorStateInfo(int fullPathHash, float normalizedTime) { full = fullPathHash; norm = normalizedTime; }
        /// <summary>As in Unity 5: the full path hash ("Base Layer.Name").</summary>
        public int nameHash { get { return full; } }
        /// <summary>Elapsed over length; past 1 once the clip has run through (not clamped, as in Unity).</summary>
        public float normalizedTime { get { return norm; } }
    }

    /// <summary>
    /// Plays one state on the base layer. From its creation it is in defaultState (unnamed: hashes 0); Play
    /// starts a state by name or hash. Every state runs for its clip's length (clipLength, 1 s for blank
    /// clips), measured in Time.time times speed (Time.unscaledTime with UnscaledTime).
    /// </summary>
    public class Animator : Behaviour
    {
        const string BaseLayer = "Base Layer.";
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        public string defaultState = "";
        public float clipLength = 1f;
        Dictionary<string, float> lengths = new Dictionary<string, float>();
        float _speed = 1f;
        AnimatorUpdateMode _mode;
        [NonSerialized] string state;
        [NonSerialized] int fullHash, shortHash;
        [NonSerialized] float baseElapsed, since, bornScaled = Time.time, bornUnscaled = Time.unscaledTime;
        [NonSerialized] bool begun;

        /// <summary>Unity's hash of a state or parameter name (CRC-32 of the string).</summary>
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            int h = (int)~crc;
            lock (names) names[h] = name;
            return h;
        }

        float Clock { get { return _mode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledTime : Time.time; } }
        float Elapsed { get { return baseElapsed + (Clock - since) * _speed; } }
        void Rebase() { baseElapsed = Elapsed; since = Clock; }
        public float speed { get { return _speed; } set { Begin(); Rebase(); _speed = value; } }
        public AnimatorUpdateMode updateMode { get { return _mode; } set { Begin(); Rebase(); _mode = value; since = Clock; } }

        static string Short(string n) { return n != null && n.StartsWith(BaseLayer) ? n.Substring(BaseLayer.Length) : n; }
        void Begin()
        {
            if (begun) return;
            begun = true;
            since = _mode == AnimatorUpdateMode.UnscaledTime ? bornUnscaled : bornScaled;
            SetState(defaultState);
        }
        void SetState(string n)
        {
            state = Short(n);
            if (string.IsNullOrEmpty(state)) { fullHash = shortHash = 0; state = ""; }
            else { shortHash = StringToHash(state); fullHash = StringToHash(BaseLayer + state); }
        }
        float Length
        {
            get { float l; return state != null && lengths.TryGetValue(state, out l) && l > 0 ? l : (clipLength > 0 ? clipLength : 1f); }
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        /// <summary>As in Unity: without a normalizedTime, playing the state already on leaves it running.</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Begin();
            if (float.IsNegativeInfinity(normalizedTime) && Short(stateName) == state) return;
            SetState(stateName);
            Restart(normalizedTime);
        }
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            Begin();
            bool same = stateNameHash == fullHash || stateNameHash == shortHash;
            if (float.IsNegativeInfinity(normalizedTime) && same) return;
            if (!same)
            {
                string n;
                lock (names) names.TryGetValue(stateNameHash, out n);
                if (n != null) SetState(n);
                else { state = null; fullHash = shortHash = stateNameHash; }
            }
            Restart(normalizedTime);
        }
        void Restart(float normalizedTime)
        {
            since = Clock;
            baseElapsed = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * Length;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Begin();
            float len = Length;
            return new AnimatorStateInfo(fullHash, Elapsed / len);
        }
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
        public AnimationClip(string name, float length = 1f) { this.name = name; this.length = length; }
    }

    /// <summary>One clip's state in an Animation: its time runs in Time.time times speed while enabled.</summary>
    public class AnimationState
    {
        float baseTime, since, _speed = 1f;
        bool _enabled;
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public WrapMode wrapMode;
        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            this.clip = clip; this.name = name;
            wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode;
        }
        public float length { get { return clip.length > 0 ? clip.length : 1f; } }
        bool Clamps { get { return wrapMode == WrapMode.Default || wrapMode == WrapMode.Once; } }
        /// <summary>A Once/Default clip stops at its end and rewinds, as in Unity.</summary>
        void Settle()
        {
            if (_enabled && Clamps && _speed >= 0 && baseTime + (Time.time - since) * _speed >= length) { _enabled = false; baseTime = 0f; }
        }
        public float time
        {
            get { Settle(); return _enabled ? baseTime + (Time.time - since) * _speed : baseTime; }
            set { Settle(); baseTime = value; since = Time.time; }
        }
        public float speed { get { return _speed; } set { time = time; _speed = value; } }
        internal void Start() { baseTime = 0f; since = Time.time; _enabled = true; }
        internal void Halt() { _enabled = false; baseTime = 0f; }
    }

    /// <summary>
    /// The old Animation component. Play() plays clip (a blank 1 s clip when none is set); Play(name) plays the
    /// state of that name, a blank 1 s clip when it has none.
    /// </summary>
    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        List<AnimationClip> clips = new List<AnimationClip>();
        List<string> clipNames = new List<string>();
        [NonSerialized] List<AnimationState> states;

        List<AnimationState> States
        {
            get
            {
                if (states != null) return states;
                states = new List<AnimationState>();
                if (clip != null) states.Add(new AnimationState(this, clip, clip.name));
                for (int i = 0; i < clips.Count; i++)
                    if (clips[i] != null && states.All(s => s.name != clipNames[i])) states.Add(new AnimationState(this, clips[i], clipNames[i]));
                return states;
            }
        }
        public AnimationState this[string name] { get { return States.FirstOrDefault(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return States.ToList().GetEnumerator(); }

        public bool Play()
        {
            if (clip == null) clip = new AnimationClip("") { wrapMode = wrapMode };
            return Play(clip.name);
        }
        public bool Play(string animation)
        {
            if (!isActiveAndEnabled) return false;
            var st = this[animation];
            if (st == null)
            {
                var c = clip != null && clip.name == animation ? clip : new AnimationClip(animation);
                st = new AnimationState(this, c, animation);
                States.Add(st);
            }
            foreach (var s in States) if (s != st) s.Halt();
            st.Start();
            return true;
        }
        public void Stop() { foreach (var s in States) s.Halt(); }
    }

    /// <summary>Holds its duration (1 s); plays nothing.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1f;
    }

    /// <summary>The old particle emitter: holds whether it emits.</summary>
    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    /// <summary>The old particle animator: holds its force.</summary>
    public class ParticleAnimator : Component
    {
        public Vector3 force;
    }
}
