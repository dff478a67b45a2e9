/*
 * Draws a small help button at 90% of the screen width and 70% of its height. A tap on it during
 * main-game input switches to option input and spawns a OnceHelp. Update then waits until OnceHelp
 * reports closed, restores game input and destroys that component.
 */
using System;
using UnityEngine;

[Serializable()]
public class HelpBtn : MonoBehaviour
{
  private Texture tex;
  private Rect uv;
  private Rect pos;
  public OnceHelp help_prefab;
  private OnceHelp help;

  public HelpBtn()
  {
    uv = new Rect(640, 384, 64, 64);
  }

  public virtual void Start()
  {
    tex = CommonObject.GetTexture();
    // The source rect is given in pixels and is converted by Util.ConvLT2LB before being passed as
    // the texture region.
    uv = Util.ConvLT2LB(uv, tex);
    pos.x = (float)Screen.width * 0.9f;
    pos.y = (float)Screen.height * 0.7f;
		pos.width = 32 * DeviceInfo.ResolutionWidth;
		pos.height = 32 * DeviceInfo.ResolutionHeight;
  }

  public virtual void OnGUI()
  {
    GUI.depth = 3;
    if (UnityEngine.Event.current.type == EventType.Repaint && ProjManage.CheckMainGameInput() != 0) Graphics.DrawTexture(pos, tex, uv, 0, 0, 0, 0, (Material)null);
  }

  public virtual void Update()
  {
    if (help != null)
    {
      // While help is open this returns early, so no new taps are checked.
      if (OnceHelp.On()) return;
      ProjManage.SetGameInput();
      UnityEngine.Object.Destroy(help);
    }

    if (Input.GetButtonDown("Fire1") && ProjManage.CheckMainGameInput() != 0 && !DebugGame.IsDebug())
    {
      Vector3 mpos = Input.mousePosition;
      // Flips y so the tap is compared in GUI coordinates, with the origin at the top left.
      mpos.y = (float)Screen.height - mpos.y;
      if (!(mpos.x < pos.x) && !(mpos.x > pos.x + pos.width) && !(mpos.y < pos.y) && !(mpos.y > pos.y + pos.height))
      {
        ProjManage.SetOptionInput();
        help = (OnceHelp)UnityEngine.Object.Instantiate((UnityEngine.Object)help_prefab, Vector3.zero, Quaternion.identity);
      }
    }
  }

  public virtual void Main()
  {
  }

}
