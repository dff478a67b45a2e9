/*
 * Treats a z position at or below -2 as a collected prize.
 */
using UnityEngine;
using System;

[Serializable]
public class PrizeGetter : MonoBehaviour
{
	[NonSerialized] static float line_z = -2;
	
	public static bool CheckGet ( float pos_z )
	{
		return ( pos_z <= line_z ) ? true : false;
	}
}
