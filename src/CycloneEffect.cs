/*
 * Spawns the particle prefab every half second at a random spot in a fixed box, but only while the
 * vacuum reports on and main-game input is allowed.
 */
using UnityEngine;
[System.Serializable]
public class CycloneEffect : MonoBehaviour
{
	public Transform particle;
	private float time;
	private float cnt_sec;
	public CycloneEffect()
	{
		this.cnt_sec = 0.5f;
	}
	public virtual void Update()
	{
		if (VacumBtn.CheckOn() != 0 && ProjManage.CheckMainGameInput() != 0)
		{
			this.time += UnityEngine.Time.deltaTime;
			// The overshoot is kept, so with 0.3 s frames a spawn happens at 0.6 s and 0.1 s
			// carries over.
			if (!(this.time <= this.cnt_sec))
			{
				this.time -= this.cnt_sec;
				UnityEngine.Object.Instantiate(this.particle, new Vector3(UnityEngine.Random.Range(-6f, 6f), UnityEngine.Random.Range(1f, 6f), 7f), Quaternion.identity);
			}
		}
	}
	public virtual void Main()
	{
	}
}
