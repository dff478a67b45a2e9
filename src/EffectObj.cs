using System;
using UnityEngine;

[Serializable()]
public class EffectObj : MonoBehaviour
{
  private ParticleSystem particle;

  public virtual void Start()
  {
    particle = (ParticleSystem)(object)((Component)this).gameObject.GetComponent(typeof(ParticleSystem));
    // Lifetime equals one run of the particle system; the object must carry a ParticleSystem or
    // Start throws.
    UnityEngine.Object.Destroy((UnityEngine.Object)((Component)this).gameObject, particle.duration);
  }

  public virtual void Update()
  {
  }

  public virtual void Main()
  {
  }

}
