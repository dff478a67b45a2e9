/*
 * Runs a timed coin multiplier and its blinking on-screen badge. SetCoinGet stores the multiplier
 * and starts state 1. Update advances the shared timer, moves to state 2 ten seconds before the
 * end, and returns to state 0 with multiplier 1 at the end. Meanwhile Brink or FastBrink sets
 * putflg, and OnGUI draws the x2 or x3 badge only while putflg is 1.
 */
using System;
using UnityEngine;
[Serializable]
public class MedalGetMulti : MonoBehaviour
{
    [NonSerialized] public static int state;
    [NonSerialized] public static int coinget_multi;
    [NonSerialized] public static float tim;
    float tim_end;

    public MedalGetMulti() {
        this.tim_end = 1800;
        this.Medalgetx2_uv = new Rect(0.875f, 0.59375f, 0.0625f, 0.03125f);
        this.Medalgetx3_uv = new Rect(0.9375f, 0.59375f, 0.0625f, 0.03125f);
    }

    [NonSerialized] public static MedalGetMulti myObj;
    Rect Medalget_pos;
    Rect Medalgetx2_uv;
    Rect Medalgetx3_uv;
    Texture tex;
    Material mat;
    int putflg;

    public void Awake() {
        MedalGetMulti.myObj = (MedalGetMulti)this.gameObject.GetComponent(typeof(MedalGetMulti));
        MedalGetMulti.state = 0;
        MedalGetMulti.coinget_multi = 1;
        MedalGetMulti.tim = 0;
        this.putflg = 0;
    }

    public void Start() {
        this.tex = CommonObject.GetTexture();
        this.mat = CommonObject.GetMaterial();
        // The 48x24 badge is scaled by the DeviceInfo factors and anchored to the right screen
        // edge at scaled y 96. For example, factor 2 on a 1920-wide screen puts x at 1824.
        this.Medalget_pos = new Rect (Screen.width, 96, 48, 24);
        this.Medalget_pos.x = this.Medalget_pos.x - ((48) * (DeviceInfo.ResolutionWidth));
        this.Medalget_pos.y = (this.Medalget_pos.y) * (DeviceInfo.ResolutionHeight);
        this.Medalget_pos.width = (this.Medalget_pos.width) * (DeviceInfo.ResolutionWidth);
        this.Medalget_pos.height = (this.Medalget_pos.height) * (DeviceInfo.ResolutionHeight);
    }

    public void Update() {
        // While ProjManage.CheckMainGameInput() returns 0 the timer does not advance.
        if (ProjManage.CheckMainGameInput() == 0) {
            return;
        }

        switch(MedalGetMulti.state) {
        case 0:
            return;
        case 1:
            this.Brink();
            MedalGetMulti.tim += Time.deltaTime;
            // The duration is 300 s either way, so state 2 begins at 290 s.
            this.tim_end = 300;
            if (MedalGetMulti.coinget_multi == 3) {
                this.tim_end = 300;
            }

            if (MedalGetMulti.tim >= (this.tim_end - 10)) {
                MedalGetMulti.state++;
            }
            break;
        case 2:
            this.FastBrink();
            MedalGetMulti.tim += Time.deltaTime;
            this.tim_end = 300;
            if (MedalGetMulti.coinget_multi == 3) {
                this.tim_end = 300;
            }

            // At 300 s the multiplier returns to 1 and the badge stops.
            if (MedalGetMulti.tim >= this.tim_end) {
                MedalGetMulti.tim = 0;
                MedalGetMulti.coinget_multi = 1;
                MedalGetMulti.state = 0;
            }
            break;
        default:
            break;
        }
    }

    public void OnGUI() {
        GUI.depth = 10;
        // The badge is drawn only in the Repaint event, and a multiplier other than 2 or 3 draws
        // nothing.
        if ((Event.current.type == EventType.Repaint) && (MedalGetMulti.state >= 1) && (this.putflg == 1) && ProjManage.CheckMainGameInput() != 0) {
            if (MedalGetMulti.coinget_multi == 2) {
                UnityEngine.Graphics.DrawTexture(this.Medalget_pos, this.tex, this.Medalgetx2_uv, 0, 0, 0, 0, this.mat);
            } else if (MedalGetMulti.coinget_multi == 3) {
                UnityEngine.Graphics.DrawTexture(this.Medalget_pos, this.tex, this.Medalgetx3_uv, 0, 0, 0, 0, this.mat);
            }
        }
    }

    public virtual void Brink() {
        // Bit 3 of tenths of a second flips every 0.8 s: tim 0.8–1.59 shows the badge and 1.6–2.39
        // hides it.
        int hz = Mathf.FloorToInt (tim * 10);
        if ((hz & 8) == 8) {
            putflg = 1;
        } else {
            putflg = 0;
        }
    }

    public virtual void FastBrink() {
        // The same bit on hundredths flips every 0.08 s: tim 0.08–0.159 shows the badge and
        // 0.16–0.239 hides it.
        int hz = Mathf.FloorToInt (tim * 100);
        if ((hz & 8) != 0) {
            putflg = 1;
        } else {
            putflg = 0;
        }
    }

    /// <summary>
    /// Restarts the timer from 0 even when a multiplier is already running.
    /// </summary>
    static public void SetCoinGet(int num) {
        MedalGetMulti.coinget_multi = num;
        MedalGetMulti.state = 1;
        MedalGetMulti.tim = 0;
    }

    static public int GetCoinGet() {
        return MedalGetMulti.coinget_multi;
    }
}
