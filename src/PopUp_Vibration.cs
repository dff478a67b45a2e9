/*
 * Opens a sprite horizontally about a fixed center over 0.1 seconds, holds it for one second, then
 * fades it and destroys its object. Start fixes the height and pixel row and keeps the fractional
 * center in def_pos_x. Update advances the three states, and OnGUI rebuilds the rect from size_x
 * on every repaint. OnGUI draws with the normal material while opaque and with the additive
 * material and color once alpha drops below 1, and only when the main-game input check is nonzero.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUp_Vibration : MonoBehaviour
{
	public float pos_x;
	public float pos_y;
	public float scl_x;
	public UnityEngine.Rect uv;
	private UnityEngine.Vector2 size;
	private UnityEngine.Color color;
	private float def_pos_x;
	private float vib_num;
	private UnityEngine.Texture tex;
	private int state;
	private float sec;
	private float alpha;
	private UnityEngine.Vector2 vib_ofs;
	private UnityEngine.Material mat;
	private UnityEngine.Material mat_add;
	private float size_x;
	private float open_sec;
	private float inv_open_sec;

	public PopUp_Vibration()
	{
		pos_x = 0.5f;
		scl_x = 1f;
		vib_num = 24f;
		vib_ofs = UnityEngine.Vector2.zero;
		open_sec = 0.1f;
		// The reciprocal lets state 0 turn elapsed time into a 0 to 1 width factor with one
		// multiply.
		inv_open_sec = 1f / open_sec;
	}

	public virtual void Start()
	{
		mat = CommonObject.GetMaterial();
		mat_add = CommonObject.GetMaterialAdditive();
		tex = CommonObject.GetTexture();
		size.x = ((float)UnityEngine.Screen.width * scl_x);
		size.y = (size.x * (uv.height / uv.width));
		color = UnityEngine.Color.white;
		uv = Util.ConvLT2LB(uv, tex);
		state = 0;
		def_pos_x = pos_x;
		pos_y = (pos_y * (float)UnityEngine.Screen.height);
		pos_x = (((float)UnityEngine.Screen.width * pos_x) - (size.x * 0.5f));
		sec = open_sec;
	}

	public virtual void OnGUI()
	{
		if (ProjManage.CheckMainGameInput() == 0)
			{
				return;
			};
		UnityEngine.GUI.depth = 0;
		if ((UnityEngine.Event.current.type == UnityEngine.EventType.Repaint))
			{
				// Recenters on every repaint: with def_pos_x 0.5, a 1000 px screen, scl_x 1 and
				// size_x 0.5, the 500 px wide rect starts at x 250.
				pos_x = (((float)UnityEngine.Screen.width * def_pos_x) - ((float)UnityEngine.Screen.width * scl_x) * size_x * 0.5f);
				UnityEngine.Rect ll = new UnityEngine.Rect(pos_x, pos_y, (size.x * size_x), size.y);
				if (color.a >= 1)
					{
						UnityEngine.Graphics.DrawTexture(ll, tex, uv, 0, 0, 0, 0, mat);
					}
				else
					{
						UnityEngine.Graphics.DrawTexture(ll, tex, uv, 0, 0, 0, 0, color, mat_add);
					};
			};
	}

	public virtual void Update()
	{
		switch (state) {
		case 0:
			sec -= UnityEngine.Time.deltaTime;
			// For example, 0.05 s into the 0.1 s opening this gives 0.5; the value is set to
			// exactly 1 when the opening ends.
			size_x = ((open_sec - sec) * inv_open_sec);
			if (sec <= 0)
				{
					size_x = 1;
					state++;
					vib_ofs = UnityEngine.Vector2.zero;
					sec = 1;
				};
			break;
		case 1:
			sec = sec - UnityEngine.Time.deltaTime;
			if (sec <= 0)
				{
					state++;
					sec = 0.5f;
					alpha = 1;
				};
			break;
		case 2:
			sec = sec - UnityEngine.Time.deltaTime;
			// alpha follows the remaining 0.5 s directly, so on the first fade frame color.a drops
			// from 1 to just under 0.5, then falls linearly. The object is destroyed once color.a
			// goes negative.
			alpha = sec;
			if (alpha < 0.5f)
				{
					color.a = alpha;
				};
			if (color.a < 0)
				{
					UnityEngine.Object.Destroy(gameObject);
				};
			break;
		}
	}
}
