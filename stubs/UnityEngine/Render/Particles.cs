// Stand-in for UnityEngine's ParticleSystem, its Particle struct and its main and emission modules (Unity is not on this machine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

    public sealed class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
            public float startSize { get; set; }
            public Color32 startColor { get; set; }
        }

        public struct MinMaxCurve
        {
            public float constant { get; set; }
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MinMaxGradient
        {
            public Color color { get; set; }
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }

        public struct MainModule
        {
            readonly ParticleSystem _ps;
            internal MainModule(ParticleSystem ps) { _ps = ps; }
            public int maxParticles { get { return _ps._maxParticles; } set { _ps._maxParticles = Math.Max(0, value); } }
            public MinMaxCurve startLifetime { get { return _ps._startLifetime; } set { _ps._startLifetime = value.constant; } }
            public MinMaxCurve startSize { get { return _ps._startSize; } set { _ps._startSize = value.constant; } }
            public MinMaxGradient startColor { get { return _ps._startColor; } set { _ps._startColor = value.color; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem _ps;
            internal EmissionModule(ParticleSystem ps) { _ps = ps; }
            public bool enabled { get { return _ps._emissionEnabled; } set { _ps._emissionEnabled = value; } }
        }

        internal int _maxParticles = 1000;
        internal float _startLifetime = 5f, _startSpeed = 5f, _startSize = 1f;
        internal bool _emissionEnabled = true;
        internal Color _startColor = Color.white;
        internal ParticleSystemSimulationSpace _simulationSpace = ParticleSystemSimulationSpace.Local;
        internal bool _playing = true;
        internal List<Particle> _particles = new List<Particle>();

        public MainModule main { get { return new MainModule(this); } }
        public bool isStopped { get { return !_playing && _particles.Count == 0; } }
        public int particleCount { get { return _particles.Count; } }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { _playing = true; }
        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            _playing = false;
            if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) _particles.Clear();
        }

        public void Emit(int count)
        {
            Vector3 origin = _simulationSpace == ParticleSystemSimulationSpace.World ? transform.position : Vector3.zero;
            Vector3 dir = _simulationSpace == ParticleSystemSimulationSpace.World ? transform.forward : Vector3.forward;
            for (int i = 0; i < count && _particles.Count < _maxParticles; i++)
                _particles.Add(new Particle
                {
                    position = origin,
                    velocity = dir * _startSpeed,
                    remainingLifetime = _startLifetime,
                    startLifetime = _startLifetime,
                    startSize = _startSize,
                    startColor = _startColor
                });
        }

        public int GetParticles(Particle[] particles)
        {
            if (particles == null) return 0;
            int n = Math.Min(particles.Length, _particles.Count);
            _particles.CopyTo(0, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            _particles.Clear();
            if (particles == null) return;
            if (size < 0) size = particles.Length;
            for (int i = 0; i < size && i < particles.Length && i < _maxParticles; i++) _particles.Add(particles[i]);
        }

        internal override void OnClonedInternal(Component source) { _particles = new List<Particle>(_particles); }
    }
}
