/*
 * Pulls a spawned particle system toward a fixed point by adding to its animator force every
 * physics step, then destroys the object after 1.5 seconds.
 */
using UnityEngine;
[System.Serializable]
public class CycloneMover : MonoBehaviour
{
	private Vector3 vcm_tgt;
	private float time;
	public CycloneMover()
	{
		this.vcm_tgt = new Vector3(0f, 6f, -23f);
	}
	public virtual void FixedUpdate()
	{
		Vector3 dir = this.vcm_tgt - base.transform.position;
		dir.Normalize();
		ParticleAnimator particleAnimator = (ParticleAnimator)base.gameObject.GetComponent(typeof(ParticleAnimator));
		// This adds to the force rather than setting it, so the pull grows each step.
		particleAnimator.force += dir * 15f;
		this.time += UnityEngine.Time.deltaTime;
		if (!(this.time <= 1.5f))
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	public virtual void Main()
	{
	}
}
