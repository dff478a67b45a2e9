/*
 * Runs a vacuum button through states shared with other code via static members. State 0 keeps the
 * button hidden at base size, and On shows it in state 1, where Update waits for a tap. A tap sets
 * VacumOn and shrinks the button for 10 physics steps (state 2), then shows a popup and a sound
 * and enters state 3. In state 3 each step spins the object and shrinks the icon until rottim
 * reaches zero and the button resets. Static calls act on MyObj, which Awake sets.
 */
using System;
using UnityEngine;
[System.Serializable]
public class VacumBtn : MonoBehaviour
{
	private Texture VacumTex;
	private Material mat;
	private int sx;
	private int sy;
	private int base_sx;
	private int base_sy;
	private int size_x;
	private int size_y;
	private int base_sizex;
	private int base_sizey;
	private float uv_sx;
	private float uv_sy;
	private float uv_sizex;
	private float uv_sizey;
	private int VacumOn;
	private int push_flg;
	private int state;
	private int tim;
	private float setrottim;
	private float rottim;
	private float rotang;
	[NonSerialized]
	public static bool vcm_flg;
	[NonSerialized]
	public static int vcm_time;
	private int hide;
	[NonSerialized]
	public static VacumBtn MyObj;
	public VacumBtn()
	{
		this.sx = 1;
		this.sy = 164;
		this.size_x = 64;
		this.size_y = 64;
		this.uv_sx = 0.75f;
		this.uv_sy = 0.5f;
		this.uv_sizex = 0.125f;
		this.uv_sizey = 0.125f;
	}
	public virtual void Awake()
	{
		VacumBtn.MyObj = (VacumBtn)base.gameObject.GetComponent("VacumBtn");
	}
	public virtual void Start()
	{
		this.VacumTex = CommonObject.GetTexture();
		this.mat = CommonObject.GetMaterial();
		this.sx = (int)(this.sx * DeviceInfo.ResolutionWidth);
		this.sy = (int)(this.sy * DeviceInfo.ResolutionHeight);
		this.size_x = (int)(this.size_x * DeviceInfo.ResolutionWidth);
		this.size_y = (int)(this.size_y * DeviceInfo.ResolutionHeight);
		// The scaled rectangle is kept as base_* so the shrink and spin animations can return to
		// full size.
		this.base_sx = this.sx;
		this.base_sy = this.sy;
		this.base_sizex = this.size_x;
		this.base_sizey = this.size_y;
		this.hide = 1;
		this.rotang = 0f;
		this.VacumOn = 0;
		this.rottim = 0f;
		this.push_flg = 0;
		this.state = 0;
		if (VacumBtn.vcm_flg)
		{
			// This is 30 seconds expressed in physics steps, so a fixed step of 0.02 s gives 1500.
			VacumBtn.On((int)(30f / Time.fixedDeltaTime));
		}
		else
		{
			if (!(VacumBtn.vcm_time <= 0f))
			{
				// Resumes an interrupted use directly in the spinning state, with the full
				// 30-second count as the scale reference.
				VacumBtn.Restart(VacumBtn.vcm_time, (int)(30 / Time.fixedDeltaTime));
			}
		}
	}
	public virtual void OnGUI()
	{
		if (UnityEngine.Event.current.type.Equals(UnityEngine.EventType.Repaint) && this.hide == 0 && ProjManage.CheckMainGameInput() != 0)
		{
			Graphics.DrawTexture(new Rect(this.sx, this.sy, this.size_x, this.size_y), this.VacumTex, new Rect(this.uv_sx, this.uv_sy, this.uv_sizex, this.uv_sizey), 0, 0, 0, 0, this.mat);
		}
	}
	/// <summary>
	/// The tap is read every rendered frame, since a press holds only for the frame it came in.
	/// </summary>
	public virtual void Update()
	{
		if (this.state == 1)
		{
			this.PushBtn();
		}
	}
	public virtual void FixedUpdate()
	{
		int cur_state = this.state;
		if (cur_state == 0)
		{
			// This runs every step while idle, which also undoes the zero size that the final Rot
			// step leaves.
			this.size_x = this.base_sizex;
			this.size_y = this.base_sizey;
			this.sx = this.base_sx;
			this.sy = this.base_sy;
			this.push_flg = 0;
			this.hide = 1;
		}
		else if (cur_state == 2)
		{
			this.PushWait();
		}
		else if (cur_state == 3)
		{
			this.Rot();
		}
	}
	public virtual void PushBtn()
	{
		float push_wait = 10f;
		if (UnityEngine.Input.GetButtonDown("Fire1") && !DebugGame.IsDebug())
		{
			Vector3 mouse_pos = UnityEngine.Input.mousePosition;
			mouse_pos.y = Screen.height - mouse_pos.y;
			if (!(this.sx > mouse_pos.x) && !(this.sx + this.size_x < mouse_pos.x) && !(this.sy > mouse_pos.y) && !(this.sy + this.size_y < mouse_pos.y))
			{
				this.state = 2;
				this.VacumOn = 1;
				this.tim = (int)push_wait;
				// Halves the size and recenters it on the base rectangle, so 64 becomes 32 and sx
				// moves 16 pixels right.
				this.size_x = (int)(this.size_x - this.size_x / 2f);
				this.size_y = (int)(this.size_y - this.size_y / 2f);
				this.sx = this.base_sx;
				this.sx = (int)(this.sx + ((float)this.base_sizex - this.size_x) / 2f);
				this.sy = this.base_sy;
				this.sy = (int)(this.sy + ((float)this.base_sizey - this.size_y) / 2f);
				VacumBtn.vcm_flg = false;
				PocTapjoy.VacumeUse();
			}
		}
	}
	public virtual void PushWait()
	{
		// tim counts physics steps, so the halved icon shows for 10 fixed steps.
		this.tim = (int)(this.tim - 1f);
		if (!(this.tim > 0f))
		{
			PopUpManage2.CreatePopUp(4);
			MedalSound.VacumStart();
			this.push_flg = 1;
			this.size_x = this.base_sizex;
			this.size_y = this.base_sizey;
			this.sx = this.base_sx;
			this.sy = this.base_sy;
			this.state++;
		}
	}
	public virtual void Rot()
	{
		this.rotang += 10.1f;
		VacumBtn.MyObj.transform.eulerAngles = new Vector3(this.rotang, 0f, this.rotang);
		this.rottim -= 1f;
		if (!(this.rottim > 0f))
		{
			this.VacumOn = 0;
			this.state = 0;
		}
		// Size shrinks in proportion to the remaining time, so rottim 750 of setrottim 1500 halves
		// a 64 icon to 32, offset 16 from base.
		this.size_x = (int)(this.base_sizex * (this.rottim / this.setrottim));
		this.size_y = (int)(this.base_sizey * (this.rottim / this.setrottim));
		this.sx = this.base_sx;
		this.sx = (int)(this.sx + ((float)this.base_sizex - this.size_x) / 2f);
		this.sy = this.base_sy;
		this.sy = (int)(this.sy + ((float)this.base_sizey - this.size_y) / 2f);
	}
	public static void On(int frame)
	{
		if (VacumBtn.MyObj != null)
		{
			VacumBtn.MyObj.state = 1;
			// Shows the button waiting for a tap without activating the vacuum, and frame becomes
			// both the countdown and its scale reference.
			VacumBtn.MyObj.rottim = frame;
			VacumBtn.MyObj.setrottim = frame;
			VacumBtn.MyObj.hide = 0;
			VacumBtn.MyObj.VacumOn = 0;
			VacumBtn.vcm_flg = true;
		}
	}
	public static void Restart(int frame, int max)
	{
		if (VacumBtn.MyObj != null)
		{
			// Unlike On, this skips the tap and continues in state 3 with frame left out of max,
			// so the icon starts already partly shrunk.
			VacumBtn.MyObj.state = 3;
			VacumBtn.MyObj.rottim = frame;
			VacumBtn.MyObj.setrottim = max;
			VacumBtn.MyObj.hide = 0;
			VacumBtn.MyObj.VacumOn = 1;
			VacumBtn.vcm_flg = false;
			VacumBtn.MyObj.push_flg = 1;
		}
	}
	public static int CheckOn()
	{
		// Returns 0 when no instance has run Awake, as CheckHide, GetState and GetVacumTime also
		// do.
		if (!(VacumBtn.MyObj != null))
		{
			return 0;
		}
		return VacumBtn.MyObj.VacumOn;
	}
	public static int CheckHide()
	{
		if (!(VacumBtn.MyObj != null))
		{
			return 0;
		}
		return VacumBtn.MyObj.hide;
	}
	public static bool GetVacumFlag()
	{
		return VacumBtn.vcm_flg;
	}
	public static int GetState()
	{
		if (!(VacumBtn.MyObj != null))
		{
			return 0;
		}
		return VacumBtn.MyObj.state;
	}
	public static float GetVacumTime()
	{
		if (!(VacumBtn.MyObj != null))
		{
			return 0f;
		}
		return VacumBtn.MyObj.rottim;
	}
	public static void SetVacumFlag(bool flg)
	{
		VacumBtn.vcm_flg = flg;
	}
	public static void SetRestart(int time)
	{
		VacumBtn.vcm_time = time;
	}
	public virtual Vector3 GetBtnCenter()
	{
		Vector3 center = new Vector3();
		// This is the centre of the current, possibly shrunk, rectangle, with y flipped to the
		// bottom-origin convention.
		center.x = this.sx + this.size_x * 0.5f;
		center.y = this.sy + this.size_y * 0.5f;
		center.y = Screen.height - center.y;
		return center;
	}
	public virtual void Main()
	{
	}
}
