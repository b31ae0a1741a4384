// Stand-in for UnityEngine's AudioSource and AudioClip (Unity is not on this machine).
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        int _samples, _channels, _frequency;
        AudioClip() { }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, _samples = lengthSamples, _channels = channels, _frequency = frequency };
        }
        public float length { get { return _frequency > 0 ? (float)_samples / _frequency : 0f; } }
        public int samples { get { return _samples; } }
        public int channels { get { return _channels; } }
        public int frequency { get { return _frequency; } }
    }

    public sealed class AudioSource : Behaviour
    {
        internal AudioClip _clip;
        internal float _volume = 1f, _pitch = 1f;
        internal bool _loop;
        internal bool _playing, _paused;
        internal float _startTime, _pausedAt;

        public AudioClip clip { get { return _clip; } set { _clip = value; } }
        public float volume { get { return _volume; } set { _volume = Mathf.Clamp01(value); } }
        public float pitch { get { return _pitch; } set { _pitch = value; } }
        public bool loop { get { return _loop; } set { _loop = value; } }

        float Elapsed { get { return (_paused ? _pausedAt : Time.unscaledTime - _startTime) * Mathf.Abs(_pitch); } }

        public bool isPlaying
        {
            get
            {
                if (!_playing || _paused || _clip == null) return false;
                return _loop || Elapsed < _clip.length;
            }
        }

        public float time
        {
            get
            {
                if (!_playing || _clip == null || _clip.length <= 0f) return 0f;
                float e = Elapsed;
                if (_loop) return e % _clip.length;
                return e < _clip.length ? e : 0f;
            }
            set
            {
                if (_clip == null) return;
                float t = Mathf.Clamp(value, 0f, _clip.length);
                float p = Mathf.Abs(_pitch) > 0f ? Mathf.Abs(_pitch) : 1f;
                if (_paused) _pausedAt = t / p; else _startTime = Time.unscaledTime - t / p;
            }
        }

        public void Play() { _playing = true; _paused = false; _startTime = Time.unscaledTime; }
        public void Play(ulong delay) { Play(); }
        public void Stop() { _playing = false; _paused = false; }
        public void Pause() { if (_playing && !_paused) { _pausedAt = Time.unscaledTime - _startTime; _paused = true; } }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}
