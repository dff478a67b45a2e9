/*
 * Spawns pop1 as soon as it starts, counts time down in seconds, then spawns pop2 and destroys
 * itself. A time of zero or less fires on the first Update.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUpSet : MonoBehaviour
{
	public virtual void Start()
	{
		Instantiate((pop1 as UnityEngine.Object), UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
	}

	public virtual void Update()
	{
		time = time - UnityEngine.Time.deltaTime;
		if (time <= 0)
			{
				Instantiate((pop2 as UnityEngine.Object), UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
				UnityEngine.Object.Destroy(gameObject);
			};
	}

	public UnityEngine.Transform pop1;
	public UnityEngine.Transform pop2;
	public float	time;
}
