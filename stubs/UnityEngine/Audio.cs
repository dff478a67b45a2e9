// Stand-in for UnityEngine's audio (AudioClip, AudioSource): plain, plays nothing; each play is announced (OnPlay).
using System;

namespace UnityEngine
{
    /// <summary>A sound asset: a blank placeholder.</summary>
    public class AudioClip : Object
    {
        public AudioClip() { }
    }

    /// <summary>
    /// Plays silently, but not while the source is disabled or its object inactive (Unity refuses to play
    /// those). Every play raises OnPlay, so tests can see a sound played.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public static event Action<AudioSource> OnPlay;

        public float volume = 1f;
        public bool loop;

        public void Play() { Play(0UL); }
        public void Play(ulong delay) { if (isActiveAndEnabled) OnPlay?.Invoke(this); }
        public void Stop() { }
    }
}
