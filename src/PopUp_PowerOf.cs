/*
 * Pops a sprite open at the horizontal screen center with a springy overshoot and keeps it there
 * until sec_open runs out. It then shrinks the sprite's width to nothing over 0.2 seconds with a
 * cubic ease and destroys the object. Start sizes the sprite from scl_x and the UV aspect, keeps
 * the fractional row in py, and calls MedalSound.MedalPosUP once. OnGUI recomputes the position on
 * every repaint from size_scale and scl_y, so the sprite stays centered on half the screen width
 * and on row py while it grows.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUp_PowerOf : MonoBehaviour
{
	public float pos_x;
	public float pos_y;
	public float scl_x;
	public UnityEngine.Rect uv;
	public bool back_flg;
	private UnityEngine.Vector2 size;
	private float sec_open;
	private float size_scale;
	private float scl_y;
	private UnityEngine.Texture tex;
	private int state;
	private float sec;
	private UnityEngine.Material mat;
	private UnityEngine.Vector3 vib_ofs;
	private float vib_num;
	private float py;
	private float vx;

	public PopUp_PowerOf()
	{
		pos_x = 0.5f;
		scl_x = 1f;
		sec_open = 0.6f;
		vib_num = 24f;
	}

	public virtual void Start()
	{
		mat = CommonObject.GetMaterial();
		tex = CommonObject.GetTexture();
		size.x = ((float)UnityEngine.Screen.width * scl_x);
		size.y = (size.x * (uv.height / uv.width));
		uv = Util.ConvLT2LB(uv, tex);
		state = 0;
		py = pos_y;
		pos_y = (pos_y * (float)UnityEngine.Screen.height);
		// Both pixel positions set here are replaced on every repaint, so the Inspector pos_x has
		// no effect on where the sprite is drawn.
		pos_x = (((float)UnityEngine.Screen.width * pos_x) - (size.x * 0.5f));
		size_scale = 0;
		sec = sec_open;
		MedalSound.MedalPosUP();
	}

	public virtual void OnGUI()
	{
		if (ProjManage.CheckMainGameInput() == 0)
			{
				return;
			};
		UnityEngine.GUI.depth = 0;
		if (back_flg)
			{
				// A depth of 1 puts the sprite behind GUI drawn at depth 0.
				UnityEngine.GUI.depth = 1;
			};
		if ((UnityEngine.Event.current.type == UnityEngine.EventType.Repaint))
			{
				pos_x = ((float)UnityEngine.Screen.width * 0.5f - (size.x * size_scale * 0.5f));
				pos_y = ((float)UnityEngine.Screen.height * py - (size.y * scl_y * 0.5f));
				UnityEngine.Rect ll = new UnityEngine.Rect((pos_x + vib_ofs.x), (pos_y + vib_ofs.y), (size.x * size_scale), (size.y * scl_y));
				UnityEngine.Graphics.DrawTexture(ll, tex, uv, 0, 0, 0, 0, mat);
			};
	}

	public virtual void FixedUpdate()
	{
		switch (state) {
		case 0:
			sec = sec - UnityEngine.Time.deltaTime;
			// Spring step: the velocity gains 0.8 of the gap to full size and keeps 35 percent
			// after each step. From 0 the scale goes to 0.8, then to 1.24, then swings back toward
			// 1.
			vx += ((1f - size_scale) * 0.8f);
			size_scale += vx;
			// scl_y grows by the same steps but is left alone in the closing state, so only the
			// width collapses.
			scl_y += vx;
			vx *= 0.35f;
			if (sec <= 0)
				{
					state++;
					sec = 0.2f;
				};
			break;
		case 1:
			sec = sec - UnityEngine.Time.deltaTime;
			size_scale = sec / 0.2f;
			// Cubic ease: halfway through the 0.2 s close, the width is 0.125 of full.
			size_scale *= size_scale * size_scale;
			if (sec <= 0)
				{
					UnityEngine.Object.Destroy(gameObject);
				};
			break;
		}
	}
}
