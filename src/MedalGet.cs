/*
 * Shows a strip of the shared texture centered horizontally, hops it upward and lets it fall back
 * onto a row 110 scaled pixels below screen center, holds it for 30 frames, then destroys its own
 * object. Start scales the size and calls Play to set both flags. Update then steps NowState from
 * 1 to 4, one step per frame, while OnGUI draws whenever MedalGetFlg is 1.
 */
using UnityEngine;
using System;

[Serializable]
public class MedalGet : MonoBehaviour
{
	public int MedalGetFlg;
	public int					NowState;

	public MedalGet()
	{
		sy = 30;
		size_x = 128;
		size_y = 16;
		uv_sx = 0.5f;uv_sy = 0.0625f;
		uv_sizex = 0.5f;uv_sizey = 0.0625f;
	}

	public virtual void Start()
	{
		medalget = CommonObject.GetTexture();
		MedalGetFlg = 0;
		NowState = 0;
		size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
		size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
		sx = (int)(UnityEngine.Screen.width / 2f);
		sx = (int)(sx - size_x / 2f);
		sy = (int)(UnityEngine.Screen.height / 2f);
		sy = (int)(sy + size_y / 2f);
		Play();
	}

	public virtual void OnGUI()
	{
		if ((UnityEngine.Event.current.type == UnityEngine.EventType.Repaint) && MedalGetFlg == 1)
			{
				UnityEngine.Graphics.DrawTexture(new UnityEngine.Rect(sx, sy, size_x, size_y), medalget, new UnityEngine.Rect(uv_sx, uv_sy, uv_sizex, uv_sizey), 0, 0, 0, 0);
			};
	}

	public virtual void Update()
	{
		switch (NowState) {
		case 0:
			break;
		case 1:
			// Resets the hold timer and the jump start, so a later Play call restarts the whole
			// hop.
			tim = 0;
			jump_yvec = -3f;
			jump_y = UnityEngine.Screen.height / 2f;
			jump_y = jump_y + (110 * DeviceInfo.ResolutionHeight);
			base_y = (int)jump_y;
			sy = (int)jump_y;
			NowState++;
			break;
		case 2:
			jump_y += jump_yvec;
			// A gravity of 0.15 per frame against a start of -3 makes the strip rise for 20 frames
			// (about 31.5 px) and land again after roughly 40 frames.
			jump_yvec += 0.15f;
			if (jump_y >= base_y)
				{
					jump_y = base_y;
					NowState++;
				};

			sy = (int)jump_y;
			break;
		case 3:
			tim++;
			// The hold counts frames, not seconds, so its length depends on the frame rate.
			if (tim >= 30)
				{
					tim = 0;
					NowState++;
				};

			break;
		case 4:
			NowState = 0;
			MedalGetFlg = 0;
			UnityEngine.Object.Destroy(gameObject);
			break;
		}
	}

	public virtual void Play()
	{
		MedalGetFlg = 1;
		NowState = 1;
	}

	private UnityEngine.Texture medalget;
	private int					sx;
	private int					sy;
	private int					size_x;
	private int					size_y;
	private float				uv_sx;
	private float				uv_sy;
	private float				uv_sizex;
	private float				uv_sizey;
	private int					base_y;
	private float				jump_y;
	private float				jump_yvec;
	private int					tim;
}
