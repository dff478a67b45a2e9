/*
 * Grows a sprite from nothing to full size about a fixed center with a fourth-power ease, holds
 * it, then keeps enlarging it while it fades out, and finally destroys its object. Time advances
 * by a fixed 0.02 per Update call instead of frame time, so the phases are counted in frames: 38
 * to grow, about 50 to hold and 38 to enlarge and fade. The required PopUp_AfterImage receives
 * every drawn rect but is enabled only while the sprite grows. OnGUI draws without checking the
 * main-game input.
 */
using System;
using UnityEngine;

[Serializable]
[UnityEngine.RequireComponent(typeof(PopUp_AfterImage))]
public class PopUp_ZoomIN_PRIZEBONUS : MonoBehaviour
{
	public float pos_x;
	public float pos_y;
	public float scl_x;
	public UnityEngine.Rect uv;
	private PopUp_AfterImage after_image;
	private float vib_num;
	private UnityEngine.Vector2 vib_ofs;
	private UnityEngine.Texture tex;
	private int state;
	private float sec;
	private float target_size;
	private float scale;
	private UnityEngine.Color color;
	private UnityEngine.Vector2 target_scl;
	private float time_max;
	private float alpha;
	private UnityEngine.Material mat;
	private UnityEngine.Material mat_add;

	public PopUp_ZoomIN_PRIZEBONUS()
	{
		pos_x = 0.5f;
		scl_x = 0.5f;
		vib_num = 4f;
		vib_ofs = UnityEngine.Vector2.zero;
		target_size = 1f;
		time_max = 0.75f;
	}

	public virtual void Start()
	{
		mat_add = CommonObject.GetMaterialAdditive();
		mat = CommonObject.GetMaterial();
		tex = CommonObject.GetTexture();
		target_scl.x = ((float)UnityEngine.Screen.width * scl_x);
		// The height keeps the aspect of the unconverted UV, which is why the conversion comes
		// after this line.
		target_scl.y = (target_scl.x * (uv.height / uv.width));
		uv = Util.ConvLT2LB(uv, tex);
		after_image = ((PopUp_AfterImage)this.GetComponent(typeof(PopUp_AfterImage)));
		after_image.Use(true);
		state = 0;
		pos_x = (pos_x * (float)UnityEngine.Screen.width);
		pos_y = (pos_y * (float)UnityEngine.Screen.height);
		sec = 0;
		color.r = color.g = color.b = color.a = 1f;
	}

	public virtual void OnGUI()
	{
		UnityEngine.GUI.depth = 0;
		if ((UnityEngine.Event.current.type == UnityEngine.EventType.Repaint))
			{
				float scx = (target_scl.x * scale);
				float scy = (target_scl.y * scale);
				// The rect is centered on pos_x and pos_y, which Start converted from screen
				// fractions to pixels.
				UnityEngine.Rect ll = new UnityEngine.Rect((pos_x + vib_ofs.x - scx * 0.5f), (pos_y + vib_ofs.y - scy * 0.5f), scx, scy);
				if (color.a >= 1)
					{
						UnityEngine.Graphics.DrawTexture(ll, tex, uv, 0, 0, 0, 0, mat);
					}
				else
					{
						UnityEngine.Graphics.DrawTexture(ll, tex, uv, 0, 0, 0, 0, color, mat_add);
					};
				after_image.SetParam(ll, uv);
			};
	}

	public virtual void Update()
	{
		switch (state) {
		case 0:
			sec += 0.02f;
			// Fourth-power ease: halfway through the growth, at sec 0.375, the scale is only 1/16
			// of full.
			scale = (sec * sec * sec * sec / (time_max * time_max * time_max * time_max)) * target_size;
			if (sec > time_max)
				{
					state++;
					scale = target_size;
					sec = 1;
					// The trail is switched off at full size and is not switched back on.
					after_image.Use(false);
				};
			break;
		case 1:
			sec -= 0.02f;
			if (sec <= 0)
				{
					state++;
					sec = 0;
					alpha = 1;
				};
			break;
		case 2:
			sec += 0.02f;
			alpha = 1 - sec / time_max;
			// alpha reaches 0.5 at sec 0.375. Until then color.a stays 1 and the sprite is drawn
			// opaque; then it drops to just under 0.5 and draws additively.
			if (alpha < 0.5f)
				{
					color.a = alpha;
				};
			// The scale restarts from target_size and climbs toward twice that value, for example
			// 1.0625 at sec 0.375.
			scale = (target_size + sec * sec * sec * sec / (time_max * time_max * time_max * time_max)) * target_size;
			// Destruction needs a negative color.a, so it comes on the first step after sec passes
			// 0.75.
			if (color.a < 0)
				{
					UnityEngine.Object.Destroy(gameObject);
				};
			break;
		}
	}
}
