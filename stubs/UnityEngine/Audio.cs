// Stand-in for UnityEngine's audio (AudioClip, AudioSource): plain, plays nothing, but keeps the play state in game time.
using System;

namespace UnityEngine
{
    /// <summary>A sound asset. A blank placeholder lasts 1 s unless its length is set.</summary>
    public class AudioClip : Object
    {
        public float length = 1f;
        public int frequency = 44100;
        public AudioClip() { }
        public AudioClip(string name, float length = 1f) { this.name = name; this.length = length; }
    }

    /// <summary>
    /// Plays silently: isPlaying holds from Play for the clip's length (1 s for a blank or missing clip) in
    /// scaled game time (Time.time), forever while loop is set, and not after Stop or Pause, nor while the
    /// source is disabled or its object inactive (Unity refuses to play those). Every play counts in
    /// PlayCount and raises OnPlay, so tests can see a sound played.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public static int PlayCount;
        public static event Action<AudioSource> OnPlay;

        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute;
        /// <summary>Held only: here nothing plays on its own when the object wakes; scripts and player/ call Play.</summary>
        public bool playOnAwake;
        [NonSerialized] bool playing, paused;
        [NonSerialized] float start, pausedAt, oneShotEnd = float.NegativeInfinity;

        float ClipLength { get { return clip != null && clip.length > 0 ? clip.length : 1f; } }
        bool Live { get { return isActiveAndEnabled; } }

        public bool isPlaying
        {
            get
            {
                if (!Live) return false;
                if (playing && !paused && (loop || Time.time - start < ClipLength)) return true;
                return Time.time < oneShotEnd;
            }
        }
        /// <summary>Playback position in seconds.</summary>
        public float time
        {
            get
            {
                if (!playing) return 0f;
                float t = (paused ? pausedAt : Time.time) - start;
                if (t < 0) return 0f;
                return loop ? t % ClipLength : Math.Min(t, ClipLength);
            }
            set { if (playing) { start = (paused ? pausedAt : Time.time) - value; } }
        }

        public void Play() { Play(0UL); }
        /// <summary>Unity's Play(delay): the delay is in samples at 44.1 kHz.</summary>
        public void Play(ulong delay)
        {
            if (!Live) return;
            playing = true; paused = false;
            start = Time.time + delay / 44100f;
            Played();
        }
        public void Stop() { playing = paused = false; oneShotEnd = float.NegativeInfinity; }
        public void Pause() { if (playing && !paused) { paused = true; pausedAt = Time.time; } }
        public void UnPause() { if (paused) { paused = false; start += Time.time - pausedAt; } }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!Live) return;
            float end = Time.time + (clip != null && clip.length > 0 ? clip.length : 1f);
            if (end > oneShotEnd) oneShotEnd = end;
            Played();
        }
        void Played() { PlayCount++; OnPlay?.Invoke(this); }
    }
}
