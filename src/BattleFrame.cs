/*
 * Draws the orb counter and a blinking pair of side strips from one battle texture in OnGUI.
 * Update sets the blink interval from BattleManage.OrbNum and toggles jack_put; OnGUI reads
 * jack_put and OrbNum on each repaint to choose what to draw.
 */
using System;
using UnityEngine;

[Serializable()]
public class BattleFrame : MonoBehaviour
{
    public Texture frame_tex;
    public Material frame_mat;

    float jack_tim;
    int jack_put;

    int sx;
    /// <summary>
    /// sy is never assigned, so it stays 0 and the drawing sits at the top edge of the screen.
    /// </summary>
    int sy;
    int size_x;
    int size_y;

    float uv_x;
    float uv_y;
    float uv_sizex;
    float uv_sizey;

    float[] o_uv1;
    float[] o_uv2;
    float[] o_uv3;

    float[] o_size1;
    float[] o_size2;
    float[] o_size3;

    Rect jack_uv;

    float jack_interval;

    public BattleFrame() {
        size_x = 256;
        size_y = 128;

        uv_y = 0.75f;
        uv_sizex = 0.5f;
        uv_sizey = 0.25f;

        o_uv1 = new float[] { 0, 0.625f, 0.21875f, 0.0625f };
        o_uv2 = new float[] { 0, 0.625f, 0.28125f, 0.0625f };
        o_uv3 = new float[] { 0, 0.625f, 0.5f, 0.0625f };

        // Widths 112, 144 and 256 divided by the UV widths 0.21875, 0.28125 and 0.5 all give 512,
        // so each orb strip keeps the same number of pixels per UV unit.
        o_size1 = new float[] { 28f * 4, 32f };
        o_size2 = new float[] { 36f * 4, 32f };
        o_size3 = new float[] { 64f * 4, 32f };

        jack_uv = new Rect(0.5f, 0.25f, 0.5f, 0.0625f);
    }

    // Use this for initialization
    void Start() {
        // Replaces any texture set in the Inspector.
        frame_tex = CommonObject.GetBattleTexture();

        size_x = (int)((float)size_x * DeviceInfo.ResolutionWidth);
        size_y = (int)((float)size_y * DeviceInfo.ResolutionHeight);

        sx = (int)((float)Screen.width / 2.0f);
        sx = (int)((float)sx - (float)size_x / 2.0f);

        jack_tim = 0;
        jack_put = 1;
    }

    void OnGUI() {
        GUI.depth = (15);
        // OnGUI can run several times per frame, and drawing only in the Repaint pass draws once
        // per frame.
        if ((Event.current.type == EventType.Repaint) &&
            (ProjManage.CheckMainGameInput() != 0)) {
            // These three-orb values stay in place for any OrbNum above 3, so such counts draw the
            // three-orb strip.
            float d_sizex = o_size3[0] * DeviceInfo.ResolutionWidth;
            float d_sizey = o_size3[1] * DeviceInfo.ResolutionHeight;
            float d_uvx = o_uv3[0];
            float d_uvy = o_uv3[1];
            float d_uvsx = o_uv3[2];
            float d_uvsy = o_uv3[3];

            if (jack_put == 1) {
                // The strips sit 88 scaled pixels left and right of sx: with sx 512 at scale 1
                // they start at 424 and 600. Their height is the three-orb height, read before the
                // orb count changes it.
                Graphics.DrawTexture(new Rect(sx - 4 * 22 * DeviceInfo.ResolutionWidth, sy - 4 * 1 * DeviceInfo.ResolutionHeight, size_x, d_sizey), frame_tex, jack_uv, 0, 0, 0, 0, frame_mat);
                Graphics.DrawTexture(new Rect(sx + 4 * 22 * DeviceInfo.ResolutionWidth, sy - 4 * 1 * DeviceInfo.ResolutionHeight, size_x, d_sizey), frame_tex, jack_uv, 0, 0, 0, 0, frame_mat);
            }

            // With no orbs, only the strips are drawn.
            if (BattleManage.OrbNum == 0) {
                return;
            }
            if (BattleManage.OrbNum == 1) {
                d_sizex = o_size1[0] * DeviceInfo.ResolutionWidth;
                d_sizey = o_size1[1] * DeviceInfo.ResolutionHeight;
                d_uvx = o_uv1[0];
                d_uvy = o_uv1[1];
                d_uvsx = o_uv1[2];
                d_uvsy = o_uv1[3];
            } else if (BattleManage.OrbNum == 2) {
                d_sizex = o_size2[0] * DeviceInfo.ResolutionWidth;
                d_sizey = o_size2[1] * DeviceInfo.ResolutionHeight;
                d_uvx = o_uv2[0];
                d_uvy = o_uv2[1];
                d_uvsx = o_uv2[2];
                d_uvsy = o_uv2[3];
            } else if (BattleManage.OrbNum == 3) {
                d_sizex = o_size3[0] * DeviceInfo.ResolutionWidth;
                d_sizey = o_size3[1] * DeviceInfo.ResolutionHeight;
                d_uvx = o_uv3[0];
                d_uvy = o_uv3[1];
                d_uvsx = o_uv3[2];
                d_uvsy = o_uv3[3];
            }

            Graphics.DrawTexture(new Rect(
                (float)sx,
                (float)sy,
                d_sizex,
                d_sizey),
                frame_tex, new Rect(d_uvx, d_uvy, d_uvsx, d_uvsy), 0, 0, 0, 0, frame_mat);
        }
    }

    void Update() {
        // OrbNum 0 blinks every 4 seconds, 1 every 3, 2 every 2, and 3 or more every second.
        jack_interval = 4;
        if (BattleManage.OrbNum >= 3) {
            jack_interval = 1;
        } else if (BattleManage.OrbNum >= 2) {
            jack_interval = 2;
        } else if (BattleManage.OrbNum >= 1) {
            jack_interval = 3;
        }
        jack_tim += Time.deltaTime * 1.00f;
        if (jack_tim >= jack_interval) {
            // Resetting to 0 drops any time past the interval, so each phase runs slightly long at
            // low frame rates.
            jack_tim = 0;
            jack_put ^= 1;
        }
    }

    public virtual void Main() {
    }
}
