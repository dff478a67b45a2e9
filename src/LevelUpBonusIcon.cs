/*
 * Draws a small square icon right of screen center and, each time drawing is switched on, drops it
 * in from one icon height above its resting row. Setup must run before SetDrawFlag or OnGUI,
 * because it loads the texture and material and builds the rectangle. FixedUpdate eases the icon
 * down, and OnGUI paints it only while drawing is on and the main-game input check is nonzero.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelUpBonusIcon : MonoBehaviour
{
	public virtual void Setup()
	{
		mat = CommonObject.GetMaterial();
		tex = CommonObject.GetTexture();
		uv = Util.ConvLT2LB(uv, tex);
		state = -1;
		draw_flag = false;
		rect.x = (0.5f * (float)UnityEngine.Screen.width);
		rect.x = (rect.x + ((float)82 * DeviceInfo.ResolutionWidth));
		rect.y = (94 * DeviceInfo.ResolutionHeight);
		def_y = rect.y;
		rect.width = ((float)28 * DeviceInfo.ResolutionHeight);
		rect.height = ((float)28 * DeviceInfo.ResolutionHeight);
	}

	public virtual void OnGUI()
	{
		if (!draw_flag)
			{
				return;
			};
		UnityEngine.GUI.depth = 1;
		if ((UnityEngine.Event.current.type == UnityEngine.EventType.Repaint) && ProjManage.CheckMainGameInput() != 0)
			{
				UnityEngine.Graphics.DrawTexture(rect, tex, uv, 0, 0, 0, 0, mat);
			};
	}

	public virtual void FixedUpdate()
	{
		switch (state) {
		case 0:
			// Each fixed step closes a quarter of the remaining gap, so a 28 px drop leaves 21 px,
			// then about 15.75 px; the snap below ends the approach.
			rect.y = (rect.y + ((def_y - rect.y) * 0.25f));
			if (rect.y >= (def_y - 0.1f))
				{
					rect.y = def_y;
					state = -1;
				};
			break;
		}
	}

	public virtual void SetDrawFlag(bool flg)
	{
		if (flg && !draw_flag)
			{
				rect.y = (def_y - rect.height);
				state = 0;
			};
		draw_flag = flg;
	}

	public UnityEngine.Rect uv;
	private UnityEngine.Texture tex;
	private System.Boolean draw_flag;
	private UnityEngine.Rect rect;
	private System.Int32 state;
	private System.Single def_y;
	private UnityEngine.Material mat;
}
