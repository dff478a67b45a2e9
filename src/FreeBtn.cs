/*
 * Draws one cell of its own GUITexture as a button at the left edge, half-way down the screen.
 * Update runs a three-state loop: idle waits for a tap inside the rectangle, pressed shows another
 * cell for a while, then a one-frame clear raises push_flg before returning to idle.
 */
using UnityEngine;
[System.Serializable]
public class FreeBtn : MonoBehaviour
{
	public Texture myFreeTex;
	private int sx;
	private int sy;
	private int size_x;
	private int size_y;
	private float uv_sx;
	private float uv_sy;
	private float uv_sizex;
	private float uv_sizey;
	private int push_flg;
	private int state;
	private int hide;
	private float tim;
	public FreeBtn()
	{
		this.sy = 320;
		this.size_x = 128;
		this.size_y = 128;
		this.uv_sx = 0.5f;
		this.uv_sy = 0.75f;
		this.uv_sizex = 0.25f;
		this.uv_sizey = 0.25f;
	}
	public virtual void Start()
	{
		GUITexture guiTexture = (GUITexture)base.gameObject.GetComponent(typeof(GUITexture));
		this.myFreeTex = guiTexture.texture;
		this.push_flg = 0;
		this.state = 1;
		this.hide = 0;
		this.tim = 0f;
		// Scaling is applied once here, so a base of 128 at a factor of 1.5 becomes 192 pixels.
		this.size_x = (int)((float)this.size_x * DeviceInfo.ResolutionWidth);
		this.size_y = (int)((float)this.size_y * DeviceInfo.ResolutionHeight);
		this.sy = Screen.height / 2;
	}
	public virtual void OnGUI()
	{
		if (UnityEngine.Event.current.type.Equals(UnityEngine.EventType.Repaint))
		{
			Graphics.DrawTexture(new Rect((float)this.sx, (float)this.sy, (float)this.size_x, (float)this.size_y), this.myFreeTex, new Rect(this.uv_sx, this.uv_sy, this.uv_sizex, this.uv_sizey), 0, 0, 0, 0, null);
		}
	}
	public virtual void Update()
	{
		int cur_state = this.state;
		if (cur_state == 1)
		{
			this.PushBtn();
		}
		else if (cur_state == 2)
		{
			this.PushWait();
		}
		else if (cur_state == 3)
		{
			this.BtnClear();
		}
	}
	public virtual void PushBtn()
	{
		if (UnityEngine.Input.GetButtonDown("Fire1"))
		{
			Vector3 mouse_pos = UnityEngine.Input.mousePosition;
			// Input.mousePosition counts y from the bottom while the draw rectangle counts from
			// the top, so y is flipped before the bounds test.
			mouse_pos.y = Screen.height - mouse_pos.y;
			if (!(this.sx > mouse_pos.x) && !((this.sx + this.size_x) < mouse_pos.x) && !(this.sy > mouse_pos.y) && !((this.sy + this.size_y) < mouse_pos.y))
			{
				this.state = 2;
				// tim counts Update calls rather than seconds, so the pressed cell shows for 30
				// frames.
				this.tim = 30f;
			}
		}
	}
	public virtual void PushWait()
	{
		this.uv_sy = 0.5f;
		this.tim -= 1f;
		if (!(this.tim > 0f))
		{
			// push_flg stays 1 only until BtnClear runs on the next Update.
			this.push_flg = 1;
			this.uv_sy = 0.75f;
			this.state = 3;
		}
	}
	public virtual void BtnClear()
	{
		this.state = 1;
		this.uv_sy = 0.75f;
		this.push_flg = 0;
	}
	public virtual void Main()
	{
	}
}
