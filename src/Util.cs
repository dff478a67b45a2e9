using System;
using UnityEngine;

[Serializable]
public class Util : MonoBehaviour
{
	/// <summary>
	/// A rect in texture pixels measured from the top-left corner, turned into the 0-1 UV rect
	/// measured from the bottom-left that Graphics.DrawTexture takes as its source.
	/// </summary>
	public static Rect ConvLT2LB(Rect rect, Texture tex)
	{
		float w = tex.width;
		float h = tex.height;
		return new Rect(rect.x / w, (h - rect.y - rect.height) / h, rect.width / w, rect.height / h);
	}

	/// <summary>
	/// Cubic Hermite curve from p0 to p1 with tangents m0 (leaving p0) and m1 (arriving at p1);
	/// t 0 gives p0 and t 1 gives p1.
	/// </summary>
	public static Vector3 SmoothHermite(Vector3 p0, Vector3 m0, Vector3 p1, Vector3 m1, float t)
	{
		float t2 = t * t;
		float t3 = t2 * t;
		float h00 = 2 * t3 - 3 * t2 + 1;
		float h10 = t3 - 2 * t2 + t;
		float h01 = -2 * t3 + 3 * t2;
		float h11 = t3 - t2;
		return p0 * h00 + m0 * h10 + p1 * h01 + m1 * h11;
	}
}
