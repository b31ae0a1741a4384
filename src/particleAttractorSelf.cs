using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSelf : MonoBehaviour
{
    public float speed = 5.0f;
    private ParticleSystem ps;
    private ParticleSystem.Particle[] m_Particles;
    private int numParticlesAlive;
	/*
	 * Overview:
	 * Alternative script for making each particle move towards the next particle. Uses Vector3.SlerpUnclamped.
	 * 
	 * Usage:
	 * Attatch to a particle system.
	 * 
	 * */

    // Use this for initialization
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        if (!GetComponent<Transform>())
        {
            GetComponent<Transform>();
        }


    }

    // Update is called once per frame
    void Update()
    {
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];

        numParticlesAlive = ps.GetParticles(m_Particles);

        // step is a fraction. SlerpUnclamped treats positions as vectors from the world origin, so
        // paths curve around it.
        float step = speed * Time.deltaTime;  // calculate distance to move

        // The loop stops one short because it reads i+1, so the last particle never moves.
        // Particle i follows i+1's position before i+1 moves.
        for (int i = 0; i < numParticlesAlive-1; i++)
        {
            // move particle towards the next particle
            m_Particles[i].position = Vector3.SlerpUnclamped(m_Particles[i].position,m_Particles[i+1].position, step);
        }
        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
