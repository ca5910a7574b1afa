// Stand-in for the engine's ParticleSystem: particles are emitted by Emit at the system's position,
// age each frame and go when their remaining lifetime ends; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        const float lifetime = 5;
        int maxParticles = 1000;
        List<Particle> particles = new List<Particle>();

        public struct Particle
        {
            public Vector3 position;
            public float remainingLifetime;
        }

        public struct MainModule
        {
            ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public int maxParticles
            {
                get { return system.maxParticles; }
                set { system.maxParticles = value; }
            }
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Emit(int count)
        {
            for (int i = 0; i < count && particles.Count < maxParticles; i++)
            {
                particles.Add(new Particle { position = transform.position, remainingLifetime = lifetime });
            }
        }

        public int GetParticles(Particle[] buffer)
        {
            int count = Mathf.Min(buffer.Length, particles.Count);
            particles.CopyTo(0, buffer, 0, count);
            return count;
        }

        public void SetParticles(Particle[] buffer, int size)
        {
            particles = buffer.Take(size).ToList();
        }

        internal void Simulate(float deltaTime)
        {
            particles = particles.Select(p => new Particle { position = p.position, remainingLifetime = p.remainingLifetime - deltaTime })
                .Where(p => p.remainingLifetime > 0).ToList();
        }
    }
}
