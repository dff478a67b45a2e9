/*
 * Destroys its GameObject once its ParticleSystem's duration in seconds has passed after Start;
 * the object must carry a ParticleSystem.
 */
using System;
using UnityEngine;

[Serializable()]
public class EffectObj : MonoBehaviour
{
  private ParticleSystem particle;

  public virtual void Start()
  {
    particle = (ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem));
    UnityEngine.Object.Destroy(gameObject, particle.duration);
  }

  public virtual void Update()
  {
  }

  public virtual void Main()
  {
  }

}
