// Stand-in for UnityEngine's AudioSource and AudioClip (Unity is not on this machine).
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        int _samples, _frequency;
        AudioClip() { }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, _samples = lengthSamples, _frequency = frequency };
        }
        public float length { get { return _frequency > 0 ? (float)_samples / _frequency : 0f; } }
    }

    // Plays for its clip's length from Play(), in unscaled time.
    public sealed class AudioSource : Behaviour
    {
        internal AudioClip _clip;
        internal float _volume = 1f;
        internal bool _playing;
        internal float _startTime;

        public AudioClip clip { get { return _clip; } set { _clip = value; } }
        public float volume { get { return _volume; } set { _volume = Mathf.Clamp01(value); } }
        public bool isPlaying { get { return _playing && _clip != null && Time.unscaledTime - _startTime < _clip.length; } }

        public void Play() { _playing = true; _startTime = Time.unscaledTime; }
    }
}
