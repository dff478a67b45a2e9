/*
 * Draws up to three fading additive copies of a sprite as a trail behind it. The owning popup
 * passes the current screen rect and UV on each repaint through SetParam. While Use(true) is in
 * effect, Update copies that pair into a three-slot ring every 0.15 seconds. Every frame all slot
 * alphas drop by 0.1, and OnGUI draws only the slots still above zero.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUp_AfterImage : MonoBehaviour
{
	public PopUp_AfterImage()
	{
		prev_max = 3;
	}

	public virtual void Start()
	{
		mat = CommonObject.GetMaterialAdditive();
		tex = CommonObject.GetTexture();
		prev_pos = new UnityEngine.Rect[prev_max];
		prev_uv = new UnityEngine.Rect[prev_max];
		prev_color = new UnityEngine.Color[prev_max];
		// Slots start transparent, so nothing is drawn before the first snapshot.
		for(int i = 0; i < prev_max; i++) prev_color[i].a = (System.Single)0;
	}

	public virtual void OnGUI()
	{
		if (!use_flag)
			{
				return;
			};
		if (ProjManage.CheckMainGameInput() == 0)
			{
				return;
			};
		UnityEngine.GUI.depth = 1;
		if ((UnityEngine.Event.current.type == UnityEngine.EventType.Repaint))
			{
				for(int i = 0; i < prev_max; i++) if (prev_color[i].a > 0) UnityEngine.Graphics.DrawTexture(prev_pos[i], tex, prev_uv[i], 0, 0, 0, 0, prev_color[i], mat);
			};
	}

	public virtual void Update()
	{
		if (use_flag)
			{
				prev_sec = prev_sec - UnityEngine.Time.deltaTime;
				// prev_sec starts at zero, so the first snapshot is taken on the first enabled
				// Update. It only counts down while enabled.
				if (prev_sec < 0)
					{
						prev_sec = 0.15f;
						prev_pos[prev_idx].x = pos.x;
						prev_pos[prev_idx].y = pos.y;
						prev_pos[prev_idx].width = pos.width;
						prev_pos[prev_idx].height = pos.height;
						prev_uv[prev_idx] = uv;
						prev_color[prev_idx] = UnityEngine.Color.white;
						// The index wraps modulo prev_max, so the fourth snapshot overwrites the
						// oldest slot.
						prev_idx = (prev_idx + 1) % prev_max;
					};
			};
		// Fading runs even while disabled and is per frame, not per second, so an existing trail
		// is gone after at most 10 frames.
		for(int i = 0; i < prev_max; i++) prev_color[i].a = prev_color[i].a - 0.1f;
	}

	public virtual void SetParam(UnityEngine.Rect p, UnityEngine.Rect v)
	{
		// While disabled, pos and uv keep their last values, and a re-enabled trail starts from
		// them until the next SetParam.
		if (!use_flag)
			{
				return;
			};
		pos = p;
		uv = v;
	}

	public virtual void Use(bool flg)
	{
		use_flag = flg;
	}

	private UnityEngine.Rect pos;
	private UnityEngine.Rect uv;
	private UnityEngine.Texture tex;
	private bool use_flag;
	private int prev_max;
	private int prev_idx;
	private float prev_sec;
	UnityEngine.Rect[] prev_pos;
	UnityEngine.Rect[] prev_uv;
	UnityEngine.Color[] prev_color;
	private UnityEngine.Material mat;
}
