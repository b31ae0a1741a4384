using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSpherical : MonoBehaviour
{
    public float speed = 5.0f;
    private ParticleSystem ps;
    private ParticleSystem.Particle[] m_Particles;
    public Transform target;
    private int numParticlesAlive;
	/*
	 * Overview:
	 * Alternative script for making particles move towards a target object. Uses Vector3.SlerpUnclamped.
	 * 
	 * Usage:
	 * Attatch to a particle system, a target for the particles can be set in the inspector.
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
        // target is read every frame, so it must be assigned.
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];

        numParticlesAlive = ps.GetParticles(m_Particles);

        // step is a fraction. SlerpUnclamped treats positions as vectors from the world origin, so
        // particles arc around the origin instead of moving straight.
        float step = speed * Time.deltaTime;  // calculate distance to move

        for (int i = 0; i < numParticlesAlive; i++)
        {
            // move particle towards the target
            m_Particles[i].position = Vector3.SlerpUnclamped(m_Particles[i].position, target.position, step);
        }
        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
