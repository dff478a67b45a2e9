/*
 * Shows a coin button for a rewarded ad. Update marks the ad ready once the ad manager reports a
 * loaded reward; from then on, OnGUI draws the icon and PushBtn checks for taps on it. A tap sets
 * push_btn, which Update turns into a single RewardShow call while a reward is loaded.
 */
using System;
using UnityEngine;

[Serializable()]
public class FreeCoinAd : MonoBehaviour
{
  Texture btnTex;
  Material btnMat;
  int sx;
  int sy;
  int size_x;
  int size_y;
  Rect icon_coin_uv;
  int t_offx;
  int t_offy;
  bool ad_ready;
  bool push_btn;

  public FreeCoinAd()
  {
    size_x = 128;
    size_y = 128;
    icon_coin_uv = new Rect(0, 0.625f, 0.125f, 0.125f);
  }

  public virtual void Start()
  {
    btnTex = CommonObject.GetShopTexture();
    btnMat = CommonObject.GetShopMaterial();
    ad_ready = false;
    push_btn = false;
    // Placed 96 unscaled pixels from the right edge; with the 128 pixel width, the rect runs 32
    // pixels past that edge.
    sx = Screen.width - 96;
    sy = (int)(150 * DeviceInfo.ResolutionHeight);
    t_offx = (int)(t_offx * DeviceInfo.ResolutionWidth);
    t_offy = (int)(t_offy * DeviceInfo.ResolutionHeight);
  }

  public virtual void Update()
  {
    // Once set, ad_ready stays true. The tap check runs before the reward check, so a tap found
    // here triggers RewardShow in the same frame if a reward is loaded.
    if (ad_ready) PushBtn();
    if (PocAdManage.IsRewardLoaded())
    {
      ad_ready = true;
      if (push_btn)
      {
        PocAdManage.RewardShow();
        push_btn = false;
      }
    }
  }

  public virtual void OnGUI()
  {
    GUI.depth = 3;
    if (!ad_ready) return;
    if (UnityEngine.Event.current.type == UnityEngine.EventType.Repaint && ProjManage.CheckMainGameInput() != 0)
    {
      Rect icon_coin_pos;
      icon_coin_pos = new Rect(sx, sy, size_x, size_y);
      Graphics.DrawTexture(icon_coin_pos, btnTex, icon_coin_uv, 0, 0, 0, 0, null);
    }
  }

  public virtual void PushBtn()
  {
    if (Input.GetButtonDown("Fire1") && ProjManage.CheckMainGameInput() != 0)
    {
      Vector3 mpos;
      mpos = Input.mousePosition;
      // Input.mousePosition counts y from the bottom but the drawn rect counts from the top, so y
      // is flipped.
      mpos.y = Screen.height - mpos.y;
      int x0;
      int x1;
      int y0;
      int y1;
      x0 = sx + t_offx;
      x1 = x0 + (size_x - t_offx);
      y0 = sy + t_offy;
      // The hit box is inset by t_offx on the left and by t_offy at top and bottom; e.g. with both
      // offsets at 0 it spans sx to sx + 128 and sy to sy + 128, edges included.
      y1 = y0 + (size_y - t_offy * 2);
      if (!(x0 > mpos.x) && !(x1 < mpos.x) && !(y0 > mpos.y) && !(y1 < mpos.y))
      {
        Debug.Log("ad touch");
        MedalSound.ButtonMain();
        push_btn = true;

      }
    }
  }

  public virtual void Main()
  {
  }

}
