// Stand-in for UnityEngine's animation and particles (Animator, Animation, AnimationState, ParticleSystem, old ParticleEmitter/ParticleAnimator): plain, moves nothing, but runs an Animator's states for their blank clip's length (1 s) in game time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, UnscaledTime = 2 }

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
    /// Plays one state on the base layer. From its creation it is in an unnamed state (hashes 0); Play
    /// starts a state by name or hash. Every state runs for its blank clip's length, 1 s, measured in
    /// Time.time times speed (Time.unscaledTime with UnscaledTime).
    /// </summary>
    public class Animator : Behaviour
    {
        const string BaseLayer = "Base Layer.";
        float _speed = 1f;
        AnimatorUpdateMode _mode;
        [NonSerialized] string state;
        [NonSerialized] int fullHash, shortHash;
        [NonSerialized] float baseElapsed, since, bornScaled = Time.time, bornUnscaled = Time.unscaledTime;
        [NonSerialized] bool begun;

        /// <summary>The hash of a state name (CRC-32 of the string).</summary>
        static int Hash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }

        float Clock { get { return _mode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledTime : Time.time; } }
        float Elapsed { get { return baseElapsed + (Clock - since) * _speed; } }
        void Rebase() { baseElapsed = Elapsed; since = Clock; }
        public float speed { get { return _speed; } set { Begin(); Rebase(); _speed = value; } }
        public AnimatorUpdateMode updateMode { get { return _mode; } set { Begin(); Rebase(); _mode = value; since = Clock; } }

        void Begin()
        {
            if (begun) return;
            begun = true;
            since = _mode == AnimatorUpdateMode.UnscaledTime ? bornUnscaled : bornScaled;
            SetState("");
        }
        void SetState(string n)
        {
            state = n;
            if (string.IsNullOrEmpty(state)) { fullHash = shortHash = 0; state = ""; }
            else { shortHash = Hash(state); fullHash = Hash(BaseLayer + state); }
        }
        const float Length = 1f;

        /// <summary>As in Unity: playing the state already on leaves it running.</summary>
        public void Play(string stateName)
        {
            Begin();
            if (stateName == state) return;
            SetState(stateName);
            Restart(0f);
        }
        /// <summary>Plays the state of that hash from normalizedTime.</summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            Begin();
            if (stateNameHash != fullHash && stateNameHash != shortHash) { state = null; fullHash = shortHash = stateNameHash; }
            Restart(normalizedTime);
        }
        void Restart(float normalizedTime)
        {
            since = Clock;
            baseElapsed = normalizedTime * Length;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Begin();
            float len = Length;
            return new AnimatorStateInfo(fullHash, Elapsed / len);
        }
    }

    /// <summary>One clip's state in an Animation: it holds its speed.</summary>
    public class AnimationState
    {
        public float speed = 1f;
    }

    /// <summary>The old Animation component: Play() plays its one blank clip; nothing moves.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        [NonSerialized] List<AnimationState> states;

        List<AnimationState> States { get { return states ?? (states = new List<AnimationState>()); } }
        public IEnumerator GetEnumerator() { return States.GetEnumerator(); }

        public bool Play()
        {
            if (!isActiveAndEnabled) return false;
            if (States.Count == 0) States.Add(new AnimationState());
            return true;
        }
        public void Stop() { }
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
