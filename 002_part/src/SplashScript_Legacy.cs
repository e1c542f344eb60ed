/*
 * Each frame, any legacy particle whose energy exceeds the emitter's maxEnergy spawns a splash at
 * its position. Setting that particle's energy to zero ends it. Each splash copy is destroyed
 * after half a second.
 */
using System;
using UnityEngine;

[Serializable]
public class SplashScript_Legacy : MonoBehaviour
{
  public Transform splash;

  public virtual void LateUpdate()
  {
    var particles = GetComponent<ParticleEmitter>().particles;
    for (int i = 0, loopTo = GetComponent<ParticleEmitter>().particleCount - 1; i <= loopTo; i++)
    {
      if (particles[i].energy > GetComponent<ParticleEmitter>().maxEnergy)
      {
        var splashCopy = Instantiate(splash, particles[i].position, Quaternion.identity);
        particles[i].energy = 0;
        Destroy(splashCopy.gameObject, 0.5f);
      }
    }
    // The energy changes take effect only once the array is assigned back to the emitter.
    GetComponent<ParticleEmitter>().particles = particles;
  }
}
