/*
 * Shows one sprite from the shared texture centered on a fractional screen position. It rises into
 * place from 20 scaled pixels below while shaking with a shrinking random offset, then holds still
 * for half a second before destroying its object. Start turns the fractions into pixels and fixes
 * the resting row, and Update runs the two timed states. OnGUI draws the rect plus the current
 * shake offset only when the main-game input check is nonzero.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUp_FastImpact : MonoBehaviour
{
	public UnityEngine.Vector2 pos;
	public float scl_x;
	public UnityEngine.Rect uv;
	private UnityEngine.Rect rect;
	private UnityEngine.Texture tex;
	private UnityEngine.Vector2 vib_ofs;
	private float vib_num;
	private int state;
	private float sec;
	private UnityEngine.Material mat;
	private float next_y;

	public PopUp_FastImpact()
	{
		pos = new UnityEngine.Vector2(0.5f, 0.5f);
		scl_x = 0.5f;
		vib_ofs = UnityEngine.Vector2.zero;
		vib_num = 8f;
	}

	public virtual UnityEngine.Vector2 GetPosition()
	{
		return pos;
	}

	public virtual void SetPosition(UnityEngine.Vector2 v)
	{
		pos = v;
	}

	public virtual void Start()
	{
		// Overrides the constructor and any Inspector value, so the width is always 7.5 percent of
		// the screen width.
		scl_x = 0.075f;
		mat = CommonObject.GetMaterial();
		tex = CommonObject.GetTexture();
		rect.x = (pos.x * (float)UnityEngine.Screen.width);
		rect.y = (pos.y * (float)UnityEngine.Screen.height);
		rect.width = ((float)UnityEngine.Screen.width * scl_x);
		// The height keeps the aspect of the UV rect before Util.ConvLT2LB rewrites uv below.
		rect.height = (rect.width * (uv.height / uv.width));
		rect.x = (rect.x - (rect.width * 0.5f));
		rect.y = (rect.y - (rect.height * 0.5f));
		// next_y is the centered resting row; the sprite starts 20 scaled pixels under it.
		next_y = rect.y;
		rect.y = (rect.y + (20 * DeviceInfo.ResolutionHeight));
		uv = Util.ConvLT2LB(uv, tex);
		state = 0;
		sec = 0.5f;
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
				UnityEngine.Rect draw_rect = rect;
				draw_rect.x = (draw_rect.x + vib_ofs.x);
				draw_rect.y = (draw_rect.y + vib_ofs.y);
				UnityEngine.Graphics.DrawTexture(draw_rect, tex, uv, 0, 0, 0, 0, mat);
			};
	}

	public virtual void Update()
	{
		switch (state) {
		case 0:
			// Each frame covers a fifth of the remaining gap toward next_y; the rect is not
			// snapped to it.
			rect.y = (rect.y + ((next_y - rect.y) / 5));
			vib_ofs.x = UnityEngine.Random.Range(-vib_num, vib_num);
			vib_ofs.y = UnityEngine.Random.Range(-vib_num, vib_num);
			// The shake bound shrinks by 20 percent per frame, from 8 px to about 0.86 px after 10
			// frames.
			vib_num *= 0.8f;
			sec = (sec - UnityEngine.Time.deltaTime);
			if (sec <= 0)
				{
					vib_ofs = UnityEngine.Vector2.zero;
					state = 1;
					sec = 0.5f;
				};
			break;
		case 1:
			sec = (sec - UnityEngine.Time.deltaTime);
			if (sec <= 0)
				{
					UnityEngine.Object.Destroy(gameObject);
				};
			break;
		}
	}
}
