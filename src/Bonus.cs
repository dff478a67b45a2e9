/*
 * Plays a one-shot bonus banner. Start scales the banner's size and position to the device
 * resolution and calls Play right away. Update then steps a small state machine: the banner starts
 * at 1.5x size, shrinks while it fades in, is held on screen, and finally its GameObject is
 * destroyed. Meanwhile OnGUI draws the banner's region of the shared texture at the current size
 * and alpha while BonusFlg is 1.
 */
using System;
using UnityEngine;

//ボーナス時の演出用
[Serializable()]
public class Bonus : MonoBehaviour
{
  Texture bonus;
  int sx;
  int sy;
  int size_x;
  int size_y;
  int base_size_x;
  int base_size_y;
  float uv_sx;
  float uv_sy;
  float uv_sizex;
  float uv_sizey;
  Color tex_col;
  int base_x;
  int base_y;
  float jump_y;
  float jump_yvec;
  int tim;
  int effcalltim;
  public int BonusFlg;
  public int NowState;

  public Bonus()
  {
    sy = 30;
    size_x = 128;
    size_y = 16;
    uv_sx = 0.5f;
    uv_sy = 0.1875f;
    uv_sizex = 0.5f;
    uv_sizey = 0.0625f;
    base_x = -20;
  }

  public virtual void Start()
  {
    bonus = CommonObject.GetTexture();
    BonusFlg = 0;
    NowState = 0;
    tex_col.r = (float)1;
    tex_col.g = (float)1;
    tex_col.b = (float)1;
    tex_col.a = (float)0;
    size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
    size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
    base_size_x = size_x;
    base_size_y = size_y;
    sx = (int)(base_x * DeviceInfo.ResolutionWidth);
    sy = (int)(152 * DeviceInfo.ResolutionWidth);
    Play();
  }

  public virtual void OnGUI()
  {
    // Drawing happens only on Repaint events, and tex_col's alpha tints the sprite, so the fade
    // that Update sets shows up here.
    if (UnityEngine.Event.current.type == UnityEngine.EventType.Repaint && BonusFlg == 1) Graphics.DrawTexture(new Rect((float)sx, (float)sy, (float)size_x, (float)size_y), bonus, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey), 0, 0, 0, 0, tex_col, (Material)null);
  }

  public virtual void Update()
  {
    switch (NowState){
    case 0: return;
    case 1:
      tim = 0;
      size_x = (int)(base_size_x * 1.5f);
      size_y = (int)(base_size_y * 1.5f);
      tex_col.a = (float)0;
      NowState++;
      break;
    case 2:
      // Each frame removes a tenth of the remaining excess, truncated to int; e.g. with base width
      // 128 the width starts at 192, then 192 - 6.4 = 185.6 becomes 185.
      size_x = (int)(size_x - (size_x - base_size_x) / 10.0f);
      size_y = (int)(size_y - (size_y - base_size_y) / 10.0f);
      tex_col.a = tex_col.a + 0.01f;
			// Alpha rises 0.01 per frame, so this state lasts about 100 frames; reaching 1 snaps
			// the size back exactly to base.
			if(! ( tex_col.a < 1.0f))
			{
        size_x = base_size_x;
        size_y = base_size_y;
        tex_col.a = 1.0f;
        NowState++;
      }
      sx = (int)(base_x * DeviceInfo.ResolutionWidth);
			// Recomputed from the base position every frame: x moves left by half the extra width
			// and y moves down by half the extra height.
			sx = (int)(sx - (size_x - base_size_x) / 2.0f);
			sy = (int) (152 * DeviceInfo.ResolutionWidth);
			sy = (int) (sy + (size_y - base_size_y) / 2.0f);
      break;
		case 3:
			tim++;
			// Holds the finished banner for 20 frames, then removes the whole GameObject.
			if (tim >= 20) {
				NowState = 0;
				Destroy (this.gameObject);
			}
			break;
		default:
      break;
		}
  }

	public virtual void Play()
	{
		BonusFlg = 1;
		NowState = 1;
	}

  public virtual void Main()
  {
  }

}
