/*
 * Draws a button from the shared atlas at the right screen edge. When it is tapped during
 * main-game input outside debug mode, it plays a sound, shifts the button as press feedback, then
 * after 0.25 s restores it and opens the store UI. Update runs idle (1), pressed (2) and clear
 * (3), with clear returning to idle on the next frame. GetBtnCenter gives a point on the button in
 * bottom-origin screen coordinates.
 */
using UnityEngine;
[System.Serializable]
public class StoreBtn : MonoBehaviour
{
	private Texture myFreeTex;
	private Material myMat;
	public StoreWindow StoreWin;
	private int sx;
	private int sy;
	private int size_x;
	private int size_y;
	private float uv_sx;
	private float uv_sy;
	private float uv_sizex;
	private float uv_sizey;
	private int t_offx;
	private int t_offy;
	private int push_flg;
	private int state;
	private int hide;
	private float tim;
	public StoreBtn()
	{
		this.sx = 192;
		this.sy = 135;
		this.size_x = 128;
		this.size_y = 64;
		this.uv_sx = 0.25f;
		this.uv_sy = 0.25f;
		this.uv_sizex = 0.25f;
		this.uv_sizey = 0.125f;
		this.t_offx = 36;
		this.t_offy = 16;
	}
	public virtual void Start()
	{
		this.myFreeTex = CommonObject.GetTexture();
		this.myMat = CommonObject.GetMaterial();
		this.push_flg = 0;
		this.state = 1;
		this.hide = 0;
		this.tim = 0f;
		this.size_x = (int)((float)this.size_x * DeviceInfo.ResolutionWidth);
		this.size_y = (int)((float)this.size_y * DeviceInfo.ResolutionHeight);
		this.t_offx = (int)((float)this.t_offx * DeviceInfo.ResolutionWidth);
		this.t_offy = (int)((float)this.t_offy * DeviceInfo.ResolutionHeight);
		// The top edge comes from the height factor, so 112.5 at a factor of 2 gives 225 pixels.
		this.sy = (int)(112.5f * DeviceInfo.ResolutionHeight);
		this.sx = Screen.width - this.size_x;
	}
	public virtual void OnGUI()
	{
		GUI.depth = 9;
		if (UnityEngine.Event.current.type.Equals(UnityEngine.EventType.Repaint) && ProjManage.CheckMainGameInput() != 0)
		{
			Graphics.DrawTexture(new Rect((float)this.sx, (float)this.sy, (float)this.size_x, (float)this.size_y), this.myFreeTex, new Rect(this.uv_sx, this.uv_sy, this.uv_sizex, this.uv_sizey), 0, 0, 0, 0, this.myMat);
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
		if (UnityEngine.Input.GetButtonDown("Fire1") && ProjManage.CheckMainGameInput() != 0 && !DebugGame.IsDebug())
		{
			Vector3 mouse_pos = UnityEngine.Input.mousePosition;
			mouse_pos.y = Screen.height - mouse_pos.y;
			int hit_x = this.sx + this.t_offx;
			int hit_y = this.sy + this.t_offy;
			// The hit area's right edge is sx + size_x and its bottom edge is sy + size_y -
			// t_offy, so taps are ignored in the t_offx strip on the left and the t_offy strips at
			// top and bottom.
			if (!(hit_x > mouse_pos.x) && !((hit_x + (this.size_x - this.t_offx)) < mouse_pos.x) && !(hit_y > mouse_pos.y) && !((hit_y + (this.size_y - this.t_offy * 2)) < mouse_pos.y))
			{
				MedalSound.ButtonMain();
				this.state = 2;
				// Press offset uses the width scale for both axes, in whole pixels; the restore
				// step in PushWait must use identical values.
				this.sx = this.sx - (int)(4f * DeviceInfo.ResolutionWidth);
				this.sy = this.sy + (int)(4f * DeviceInfo.ResolutionWidth);
				this.tim = 0.25f;
			}
		}
	}
	public virtual void PushWait()
	{
		// The countdown uses deltaTime, so the pressed look lasts a quarter second at any frame
		// rate.
		this.tim -= UnityEngine.Time.deltaTime;
		if (!(this.tim > 0f))
		{
			this.push_flg = 1;
			this.state = 3;
			this.sx = this.sx + (int)(4f * DeviceInfo.ResolutionWidth);
			this.sy = this.sy - (int)(4f * DeviceInfo.ResolutionWidth);
			NewStoreUI.Open();
		}
	}
	public virtual void BtnClear()
	{
		this.state = 1;
		this.push_flg = 0;
	}
	public virtual Vector3 GetBtnCenter()
	{
		Vector3 center = new Vector3();
		// x sits three quarters across and y half down, then y is flipped to the bottom-origin
		// convention of Input.mousePosition. At scale 1 on a 1024 by 768 screen, sx 896 and sy 112
		// give (992, 624).
		center.x = (float)this.sx + (float)this.size_x * 0.75f;
		center.y = (float)this.sy + (float)this.size_y * 0.5f;
		center.y = Screen.height - center.y;
		return center;
	}
	public virtual void Main()
	{
	}
}
