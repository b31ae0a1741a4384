// Stand-in for UnityEngine's ParticleSystem, its Particle struct and its main module (Unity is not on this machine):
// a list of live particles that the scripts read and write back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public float remainingLifetime { get; set; }
        }

        public struct MainModule
        {
            readonly ParticleSystem _ps;
            internal MainModule(ParticleSystem ps) { _ps = ps; }
            public int maxParticles { get { return _ps._maxParticles; } }
        }

        internal int _maxParticles = 1000;
        internal List<Particle> _particles = new List<Particle>();

        public MainModule main { get { return new MainModule(this); } }
        public int particleCount { get { return _particles.Count; } }

        // Nothing emits here, so there is nothing to stop.
        public void Stop() { }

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
