using System;
using UnityEngine;

/// <summary>
/// Draws a number in digits from a digit sheet: 0 to 9 side by side, one row per NumType, row 0
/// at the top. The number sits in a field of FirstInit's digit count, each digit 40x40 layout
/// pixels scaled by the resolution and SetNumSize, with its top-left corner at SetPosition.
/// It draws on Repaint while the put flag is set, and keeps the number it was given.
/// </summary>
[Serializable]
public class NumberTex : MonoBehaviour
{
	public Texture num_tex;
	public Material num_mat;

	const int TYPE_MAX = 2;
	const float NUM_SIZE_X = 40.0f;
	const float NUM_SIZE_Y = 40.0f;

	[NonSerialized]
	public int number;
	int keta = 1;		// 桁数
	int zero_sup = 1;	// 1：上の桁の0を出さない
	int left_flg;		// 1：左詰め
	int num_type;
	float num_size = 1.0f;
	int sx, sy;
	int putflg = 1;

	// 桁数と0サプレスの初期化
	public virtual void FirstInit(int k, int zs)
	{
		keta = k;
		zero_sup = zs;
		left_flg = 0;
		num_type = 0;
		num_size = 1.0f;
		putflg = 1;
		number = 0;
	}
	public virtual void LeftLayout()
	{
		left_flg = 1;
	}
	public virtual void NumType(int t)
	{
		num_type = t;
	}
	public virtual void SetNumSize(float s)
	{
		num_size = s;
	}
	public virtual void SetPosition(int x, int y)
	{
		sx = x;
		sy = y;
	}
	public virtual void SetPutFlg(int f)
	{
		putflg = f;
	}
	public virtual void SetNumber(int n)
	{
		number = n;
	}

	public virtual void OnGUI()
	{
		if (!Event.current.type.Equals(EventType.Repaint) || putflg == 0) return;

		// 桁数を超えたら9で止める
		int max = 1;
		for (int i = 0; i < keta; i++) max *= 10;
		int n = Mathf.Clamp(number, 0, max - 1);
		string str = n.ToString();
		if (zero_sup == 0) str = str.PadLeft(keta, '0');

		float w = NUM_SIZE_X * num_size * DeviceInfo.ResolutionWidth;
		float h = NUM_SIZE_Y * num_size * DeviceInfo.ResolutionHeight;
		float x = sx;
		// 右詰めなら空いた桁の分だけ右へ
		if (left_flg == 0) x += (keta - str.Length) * w;

		float uv_h = 1.0f / TYPE_MAX;
		for (int i = 0; i < str.Length; i++) {
			int d = str[i] - '0';
			Graphics.DrawTexture(new Rect(x + i * w, sy, w, h), num_tex,
				new Rect(d * 0.1f, 1.0f - (num_type + 1) * uv_h, 0.1f, uv_h), 0, 0, 0, 0, num_mat);
		}
	}
}
