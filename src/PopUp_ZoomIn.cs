/*
 * Grows a sprite from nothing to full size around a fixed screen point over 0.75 seconds with a
 * fourth-power ease. It holds the sprite for one second, then enlarges it toward twice its size
 * while fading it, and destroys its object. Update runs the three states on frame time. OnGUI
 * draws only when the main-game input check is nonzero; it rebuilds a rect centered on pos_x and
 * pos_y from scale and passes it to the required PopUp_AfterImage, whose trail is enabled only
 * during the growth.
 */
using System;
using UnityEngine;

[Serializable]
[UnityEngine.RequireComponent(typeof(PopUp_AfterImage))]
public class PopUp_ZoomIn : MonoBehaviour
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

	public PopUp_ZoomIn()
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
		target_scl.x = (UnityEngine.Screen.width * scl_x);
		// The height keeps the aspect of the unconverted UV. For example, scl_x 0.5 on a 1000 px
		// screen with a UV twice as wide as tall gives 500 by 250.
		target_scl.y = (target_scl.x * (uv.height / uv.width));
		uv = Util.ConvLT2LB(uv, tex);
		after_image = ((PopUp_AfterImage)this.GetComponent(typeof(PopUp_AfterImage)));
		after_image.Use(true);
		state = 0;
		pos_x = (pos_x * UnityEngine.Screen.width);
		pos_y = (pos_y * UnityEngine.Screen.height);
		sec = 0;
		// Full opacity makes OnGUI use the normal material until the fade starts.
		color.r = color.g = color.b = color.a = 1f;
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
				float scx = (target_scl.x * scale);
				float scy = (target_scl.y * scale);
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
			sec = sec + UnityEngine.Time.deltaTime;
			// For example, at sec 0.375 the scale is 0.0625; the snap below sets exactly full size
			// once sec passes 0.75.
			scale = sec * sec * sec * sec / (time_max * time_max * time_max * time_max) * target_size;
			if (sec > time_max)
				{
					state++;
					scale = target_size;
					// sec is reused as a one-second hold countdown.
					sec = 1;
					after_image.Use(false);
				};
			break;
		case 1:
			sec = sec - UnityEngine.Time.deltaTime;
			if (sec <= 0)
				{
					state++;
					sec = 0;
					alpha = 1;
				};
			break;
		case 2:
			sec = sec + UnityEngine.Time.deltaTime;
			// alpha reaches 0.5 at sec 0.375 and 0 at 0.75. color.a follows it only below 0.5, so
			// the sprite stays opaque for the first half, then fades from about 0.5 drawn
			// additively.
			alpha = 1 - sec / time_max;
			if (alpha < 0.5f)
				{
					color.a = alpha;
				};
			// The scale climbs from target_size toward twice that value as sec nears 0.75.
			scale = (target_size + sec * sec * sec * sec / (time_max * time_max * time_max * time_max)) * target_size;
			if (color.a < 0)
				{
					// Destruction needs a negative color.a, so it happens on the first frame after
					// sec passes 0.75.
					UnityEngine.Object.Destroy(gameObject);
				};
			break;
		}
	}
}
