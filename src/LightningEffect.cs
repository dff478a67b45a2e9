using System;
using UnityEngine;

/// <summary>
/// The bolt that goes with a rapid-fire shot: it flies along the shot as the medal does, one unit
/// per physics step, and is gone after a short time.
/// </summary>
[Serializable]
public class LightningEffect : MonoBehaviour
{
	public float sec = 0.5f;
	Vector3 dir;

	public virtual void SetDirection(Vector3 v)
	{
		dir = v;
	}

	public virtual void FixedUpdate()
	{
		transform.position = transform.position + dir;
	}

	public virtual void Update()
	{
		sec -= Time.deltaTime;
		if (sec <= 0) Destroy(gameObject);
	}
}
