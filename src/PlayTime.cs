using System;
using UnityEngine;

/// <summary>
/// Play-time counters in seconds, counted while the game scene runs: scnt is game time (it stops
/// while the game is paused with timeScale 0), cnt is real time. StateSystem restores both from
/// the save and writes them back.
/// </summary>
[Serializable]
public class PlayTime : MonoBehaviour
{
	[NonSerialized]
	public static double scnt;
	[NonSerialized]
	public static double cnt;

	public virtual void Update()
	{
		scnt += Time.deltaTime;
		cnt += Time.unscaledDeltaTime;
	}
}
