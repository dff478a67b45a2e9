/*
 * Draws a button from the shared atlas at the right screen edge. When it is tapped during
 * main-game input outside debug mode, it plays a sound, shifts the button as press feedback, and
 * after a quarter second restores it and opens the prize collection window. Update steps through
 * idle (1), pressed (2) and clear (3), and clear falls back to idle on the next frame.
 */
using UnityEngine;
[System.Serializable]
public class PrizeBtn : MonoBehaviour
{
	private Texture myFreeTex;
	private Material myMat;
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
	public PrizeBtn()
	{
		this.sx = 192;
		this.sy = 167;
		this.size_x = 128;
		this.size_y = 64;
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
		this.size_x = (int)(this.size_x * DeviceInfo.ResolutionWidth);
		this.size_y = (int)(this.size_y * DeviceInfo.ResolutionHeight);
		this.t_offx = (int)(this.t_offx * DeviceInfo.ResolutionWidth);
		this.t_offy = (int)(this.t_offy * DeviceInfo.ResolutionHeight);
		this.sy = (int)(157f * DeviceInfo.ResolutionHeight);
		// This places the scaled button flush with the right edge, so sx must be set after size_x
		// has been scaled.
		this.sx = Screen.width - this.size_x;
	}
	public virtual void OnGUI()
	{
		GUI.depth = 9;
		if (UnityEngine.Event.current.type.Equals(UnityEngine.EventType.Repaint) && ProjManage.CheckMainGameInput() != 0)
		{
			Graphics.DrawTexture(new Rect(this.sx, this.sy, this.size_x, this.size_y), this.myFreeTex, new Rect(this.uv_sx, this.uv_sy, this.uv_sizex, this.uv_sizey), 0, 0, 0, 0, this.myMat);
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
			// The hit area leaves out t_offx on the left and t_offy at top and bottom. At scale 1
			// on a 1024-wide screen, x runs from 932 to 1024 and y from 173 to 205.
			if (!(hit_x > mouse_pos.x) && !((hit_x + (this.size_x - this.t_offx)) < mouse_pos.x) && !(hit_y > mouse_pos.y) && !((hit_y + (this.size_y - this.t_offy * 2)) < mouse_pos.y))
			{
				MedalSound.ButtonMain();
				this.state = 2;
				this.tim = 0.25f;
				// Shifts the button 4 scaled pixels left and down as press feedback. Both moves
				// use the width scale in whole pixels, and PushWait undoes exactly this offset.
				this.sx = this.sx - (int)(4f * DeviceInfo.ResolutionWidth);
				this.sy = this.sy + (int)(4f * DeviceInfo.ResolutionWidth);
			}
		}
	}
	public virtual void PushWait()
	{
		// The countdown uses real time, so the press lasts 0.25 s at any frame rate.
		this.tim -= UnityEngine.Time.deltaTime;
		if (!(this.tim > 0f))
		{
			this.push_flg = 1;
			this.sx = this.sx + (int)(4f * DeviceInfo.ResolutionWidth);
			this.sy = this.sy - (int)(4f * DeviceInfo.ResolutionWidth);
			// The window opens only after the press offset has been undone.
			PrizeCollectWindow.Show();
			this.state = 3;
		}
	}
	public virtual void BtnClear()
	{
		this.state = 1;
		this.push_flg = 0;
	}
	public virtual void Main()
	{
	}
}
