using System;
using UnityEngine;

/// <summary>
/// Counts the table objects removed by the pocket and the side zones. It stands in the global
/// namespace, so the scripts' GC means this class and not System.GC.
/// </summary>
[Serializable]
public class GC : MonoBehaviour
{
	[NonSerialized]
	public static int count;

	public static void Count()
	{
		count++;
	}
}
