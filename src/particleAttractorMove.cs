using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorMove : MonoBehaviour
{
    public float speed = 5.0f;
    private ParticleSystem ps;
    private ParticleSystem.Particle[] m_Particles;
    public Transform target;
    private int numParticlesAlive;
	/*
	 * Overview:
	 * Alternative script for making particles move towards a target object. Uses Vector3.MoveTowards which moves it at a steady speed linearly.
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
        // The buffer is sized to maxParticles so GetParticles can return every live particle.
        m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];

        numParticlesAlive = ps.GetParticles(m_Particles);

        // Here step is a distance. At speed 5 and 60 fps that is about 0.083 units per frame, and
        // MoveTowards never passes the target.
        float step = speed * Time.deltaTime;  // calculate distance to move

        for (int i = 0; i < numParticlesAlive; i++)
        {
            // move particle towards the target
            m_Particles[i].position = Vector3.MoveTowards(m_Particles[i].position, target.position, step);
        }
        // Only the first numParticlesAlive entries are written back.
        ps.SetParticles(m_Particles, numParticlesAlive);
    }
}
