/*
 * Shows a floating "+N" popup. Awake clones the NumberTex prefab, and BonusMedal or BonusExp then
 * sets the digits and a starting position. Update eases the popup upward by 10 scaled pixels, and
 * OnGUI draws the plus icon and keeps the number clone 4 scaled pixels to its right. Once the
 * popup is close enough to its target, both the clone and this object are destroyed.
 */
using System;
using UnityEngine;

[Serializable()]
public class BonusNumber : MonoBehaviour
{
  public NumberTex num;
  Texture plus;
  Texture bonus;
  NumberTex numtex;
  float base_x;
  float base_y;
  float next_y;
  int p_sx;
  int p_sy;
  int p_sizex;
  int p_sizey;
  float p_uv_sx;
  float p_uv_sy;
  float p_uv_sizex;
  float p_uv_sizey;
  float mb_uv_sx;
  float mb_uv_sy;
  float mb_uv_sizex;
  float mb_uv_sizey;
  float eb_uv_sx;
  float eb_uv_sy;
  float eb_uv_sizex;
  float eb_uv_sizey;
  int put_type;
  int state;

  public BonusNumber()
  {
    p_sizex = 16;
    p_sizey = 16;
    p_uv_sx = 0.8125f;
    p_uv_sy = 0.78125f;
    p_uv_sizex = 0.03125f;
    p_uv_sizey = 0.03125f;
    mb_uv_sx = 0.5f;
    mb_uv_sy = 0.75f;
    mb_uv_sizex = 0.03125f;
    mb_uv_sizey = 0.03125f;
    eb_uv_sx = 0.5f;
    eb_uv_sy = 0.71875f;
    eb_uv_sizex = 0.03125f;
    eb_uv_sizey = 0.03125f;
  }

  public virtual void Awake()
  {
    plus = CommonObject.GetTexture();
    bonus = CommonObject.GetTexture();
    Vector3 pos;
    pos = new Vector3(0, 0, 0);
    // The clone starts at the origin and is positioned in screen pixels afterward through
    // SetPosition.
    numtex = (NumberTex)UnityEngine.Object.Instantiate((UnityEngine.Object)num, pos, Quaternion.identity);
    put_type = 0;
    state = 0;
    p_sizex = (int)(p_sizex * DeviceInfo.ResolutionWidth);
    p_sizey = (int)(p_sizey * DeviceInfo.ResolutionHeight);
  }

  public virtual void OnGUI()
  {
    GUI.depth = 5;
    if (UnityEngine.Event.current.type == UnityEngine.EventType.Repaint)
    {
      p_sx = (int)base_x;
      p_sy = (int)base_y;
      Graphics.DrawTexture(new Rect((float)p_sx, (float)p_sy, (float)p_sizex, (float)p_sizey), plus, new Rect(p_uv_sx, p_uv_sy, p_uv_sizex, p_uv_sizey), 0, 0, 0, 0, (Material)null);
      // Repositioned on every repaint, so the number follows base_y as it rises.
      numtex.SetPosition((int)(base_x + 4 * DeviceInfo.ResolutionWidth), (int)(base_y));
    }
  }

  public virtual void Update()
  {
    switch (state){
    case 0:
      // Moves a tenth of the remaining gap per frame; with a 10 pixel gap it goes 10, 9, 8.1 and
      // so on, reaching 0.1 or less after 44 frames.
      base_y = base_y - (base_y - next_y) / 10.0f;
      if (!((base_y - next_y) > 0.1f)) state++;
      break;
    case 1:
      // Runs on the frame after the target is reached; the number clone is a separate object, so
      // it is destroyed explicitly along with this popup.
      Destroy(numtex.gameObject);
      Destroy(this.gameObject);
      break;
    default:
      break;
    }
  }

  public virtual void SetPutType(int t)
  {
    put_type = t;
  }

  public virtual void BonusMedal(int n)
  {
    numtex.FirstInit(3, 1);
    numtex.LeftLayout();
    numtex.NumType(1);
    numtex.SetNumber(n);
    SetPutType(0);
		// The medal popup starts 40 by 35 scaled pixels from the top left.
		base_x = 40 * DeviceInfo.ResolutionWidth;
		base_y = 35 * DeviceInfo.ResolutionHeight;
    // The target is 10 scaled pixels higher, because GUI y grows downward.
    next_y = base_y - (10 * DeviceInfo.ResolutionHeight);
    numtex.SetPosition((int)(base_x + 4 * DeviceInfo.ResolutionWidth), (int)(base_y));
  }

  public virtual void BonusExp(int n)
  {
    numtex.FirstInit(3, 1);
    numtex.LeftLayout();
    numtex.NumType(1);
    numtex.SetNumber(n);
    SetPutType(1);
		// The experience popup starts 20 scaled pixels left of the horizontal centre and higher
		// than the medal popup.
		base_x = Screen.width / 2.0f - 20 * DeviceInfo.ResolutionWidth;
		base_y = 20 * DeviceInfo.ResolutionHeight;
    next_y = base_y - (10 * DeviceInfo.ResolutionHeight);
    numtex.SetPosition((int)(base_x + 4 * DeviceInfo.ResolutionWidth), (int)(base_y));
  }

  public virtual void Main()
  {
  }

}
