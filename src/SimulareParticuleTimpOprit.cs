using UnityEngine;

/// <summary>
/// Advances particles on unscaled time so they keep moving while Time.timeScale is 0.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class SimulareParticuleTimpOprit : MonoBehaviour
{
    ParticleSystem sistemParticule;

    public void Awake()
    {
        sistemParticule = gameObject.GetComponent<ParticleSystem>();
    }

    public void Play()
    {
        // simulate one frame (but don't render) of the particle system
        
        sistemParticule.Simulate(Time.unscaledDeltaTime, true, true);
    }

    public void Update()
    {
        // simulate this system forward in time
        sistemParticule.Simulate(Time.unscaledDeltaTime, true, false);
    }
}
