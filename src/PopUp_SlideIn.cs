/*
 * Slides a sprite in from the left or right screen edge with its speed doubling each frame, then
 * shakes it briefly toward the edge it came from. It holds the sprite for a second, slides it back
 * out the same way, and destroys its object one second later. The required PopUp_AfterImage
 * receives the drawn rect and UV on every repaint and is enabled only during the two slides, so
 * the trail appears only while the sprite moves. OnGUI draws only when the main-game input check
 * is nonzero.
 */
using System;
using UnityEngine;

[Serializable]
[UnityEngine.RequireComponent(typeof(PopUp_AfterImage))]
public class PopUp_SlideIn : MonoBehaviour
{
	public bool right_flag;
	public float pos_y;
	public float scl_x;
	public UnityEngine.Rect uv;
	private UnityEngine.Vector2 size;
	private PopUp_AfterImage after_image;
	private float pos_x;
	private float vib_num;
	private UnityEngine.Texture tex;
	private int state;
	private float sec;
	private UnityEngine.Vector2 vib_ofs;
	private float target_in_x;
	private float target_out_x;
	private float start_spd;
	private float speed;
	private UnityEngine.Material mat;

	public PopUp_SlideIn()
	{
		scl_x = 0.5f;
		vib_num = 8f;
		vib_ofs = UnityEngine.Vector2.zero;
		start_spd = 1f;
	}

	public virtual void Start()
	{
		mat = CommonObject.GetMaterial();
		tex = CommonObject.GetTexture();
		size.x = (UnityEngine.Screen.width * scl_x);
		size.y = (size.x * (uv.height / uv.width));
		uv = Util.ConvLT2LB(uv, tex);
		after_image = ((PopUp_AfterImage)this.GetComponent(typeof(PopUp_AfterImage)));
		after_image.Use(true);
		state = 0;
		// pos_y becomes pixels once here and marks the sprite's top edge, not its center.
		pos_y = (pos_y * UnityEngine.Screen.height);
		if (right_flag)
			{
				pos_x = UnityEngine.Screen.width;
				// On the right side the speed turns negative, so the sprite moves left into view.
				// target_out_x is its start, just off the right edge.
				start_spd = -start_spd;
				target_in_x = (pos_x - size.x);
				target_out_x = pos_x;
			}
		else
			{
				// On the left side the sprite starts one width off-screen and stops flush with x
				// 0.
				pos_x = (0 - size.x);
				target_in_x = 0;
				target_out_x = pos_x;
			};
		speed = start_spd;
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
				UnityEngine.Rect ll = new UnityEngine.Rect((pos_x + vib_ofs.x), (pos_y + vib_ofs.y), size.x, size.y);
				UnityEngine.Graphics.DrawTexture(ll, tex, uv, 0, 0, 0, 0, mat);
				after_image.SetParam(ll, uv);
			};
	}

	public virtual void Update()
	{
		switch (state) {
		case 0:
			pos_x += speed * UnityEngine.Time.deltaTime;
			// Doubling per frame ties the slide to the frame rate; from a speed of 1, the speed
			// reaches 1024 px per second after 10 frames.
			speed *= 2f;
			// The product turns negative once pos_x passes the target in the direction of travel,
			// and the snap below removes the overshoot.
			if (speed * (target_in_x - pos_x) < 0)
				{
					state++;
					pos_x = target_in_x;
					sec = 0.2f;
				};
			break;
		case 1:
			// The horizontal shake stays on the side of the entry edge, and the sign is flipped
			// for the right side.
			vib_ofs.x = UnityEngine.Random.Range(-vib_num, 0f);
			if (right_flag)
				{
					vib_ofs.x = -vib_ofs.x;
				};
			vib_ofs.y = UnityEngine.Random.Range(-vib_num, vib_num);
			// The shake bound decays by 10 percent per frame from 8 px.
			vib_num *= 0.9f;
			sec -= UnityEngine.Time.deltaTime;
			if (sec <= 0)
				{
					state++;
					vib_ofs = UnityEngine.Vector2.zero;
					sec = 1;
					// The trail is off while the sprite rests.
					after_image.Use(false);
				};
			break;
		case 2:
			sec -= UnityEngine.Time.deltaTime;
			if (sec <= 0)
				{
					state++;
					// Reverses the starting direction, so the sprite leaves toward the side it
					// entered from, again from a speed of magnitude 1.
					speed = -start_spd;
					after_image.Use(true);
				};
			break;
		case 3:
			pos_x += speed * UnityEngine.Time.deltaTime;
			speed *= 2f;
			if (speed * (target_out_x - pos_x) < 0)
				{
					state++;
					pos_x = target_out_x;
					sec = 1f;
				};
			break;
		case 4:
			sec -= UnityEngine.Time.deltaTime;
			// The object is destroyed one second after the sprite leaves the screen.
			if (sec < 0)
				{
					UnityEngine.Object.Destroy(gameObject);
				};
			break;
		}
	}
}
