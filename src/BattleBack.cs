/*
 * Switches the battle background between three map objects and runs two curtain-driven sequences
 * from Update. GodRevive and Fever each close the curtain and set a starting state; BackChange
 * then advances one state at a time, waiting either on GameUI.IsMakuClose or on wait_tim before
 * each step. The revive sequence ends by showing the next enemy's background and reopening the
 * curtain. It raises tgr_end in its fifth state, so CheckEndGodRevive returns 1 from then on.
 */
using System;

using UnityEngine;

[Serializable()]
public class BattleBack : MonoBehaviour
{
    GameObject map01;
    GameObject map02;
    GameObject map03;

    int sx;
    int sy;
    int size_x;
    int size_y;

    float buv_x;
    float buv_y;
    float buv_sizex;
    float buv_sizey;

    float fub_x;
    float fub_y;

    float[] battle_uv;
    float[] fever_uv;
    float[] tgr_uv;
    float[] flash_uv;
    float[] inazuma_uv;

    Color write_col;

    public int fever_flg;
    int tgr_flg;
    int inazuma_flg;

    // 0：なにもしてない、1：暗転、2：稲光(茶)、3：ポップ「復活」、4：復活していましたっ！ポーン５：カーテン移動、6：元画面表示、7：カーテンオープン
    // 10：暗転、11：カーテンオープン
    int state;
    /// <summary>
    /// Seconds accumulated inside a timed state; the states that wait for the curtain reset it
    /// before timing starts.
    /// </summary>
    float wait_tim;

    int tgr_end;

    public BattleBack() {
        size_x = 256;
        size_y = 128;

        buv_x = 0.5f;
        buv_y = 0.75f;
        buv_sizex = 0.5f;
        buv_sizey = 0.25f;

        fub_x = 0.5f;
        fub_y = 0.5f;

        battle_uv = new float[] { 0.5f, 0.75f, 0.5f, 0.25f };
        fever_uv = new float[] { 0.5f, 0.5f, 0.5f, 0.25f };
        tgr_uv = new float[] { 0.5f, 0.25f, 0.5f, 0.25f };
        flash_uv = new float[] { 0.5f, 0.0f, 0.5f, 0.25f };
        inazuma_uv = new float[] { 0.0f, 0.0f, 0.5f, 0.25f };
    }

    // Use this for initialization
    void Awake() {
        fever_flg = 0;
    }

    // Use this for initialization
    void Start() {
        // GameObject.Find only returns active objects, so all three maps must be active when Start
        // runs; two are then hidden.
        map01 = GameObject.Find("battlemap01");
        map02 = GameObject.Find("battlemap02");
        map03 = GameObject.Find("battlemap03");
        map02.SetActive(false);
        map03.SetActive(false);

        size_x = (int)((float)size_x * DeviceInfo.ResolutionWidth);
        size_y = (int)((float)size_y * DeviceInfo.ResolutionHeight);

        // Centers the size_x-wide area: on a 1280-pixel screen with ResolutionWidth 1, size_x is
        // 256 and sx is 640 - 128 = 512.
        sx = (int)((float)Screen.width / 2.0f);
        sx = (int)((float)sx - (float)size_x / 2.0f);

        write_col.r = 1;
        write_col.g = 1;
        write_col.b = 1;
        write_col.a = 0;

        // Shows the background for the current enemy before any sequence runs.
        enemyTypeBack(BattleManage.EnemyType);
    }

    void Update() {
        BackChange();
    }

    public virtual void BackChange() {
        if (state > 0) {
            Debug.Log(state);
        }
        switch (state) {
            case 0:
                break;
            case 1: if (GameUI.IsMakuClose()) {
                    wait_tim = 0;
                    state++;
                }
                break;
            case 2:
                wait_tim += Time.deltaTime * 1.00f;
                if (wait_tim >= 0.5f) {
                    wait_tim = 0;
                    inazuma_flg = 1;
                    MedalSound.GodRevivalSe();

                    state++;
                }
                break;
            case 3:
                wait_tim += Time.deltaTime * 1.00f;
                if (wait_tim >= 1.00f) {
                    BattlePopup.GodReviveStart();
                    wait_tim = 0;
                    state++;
                }
                break;
            case 4:
                // Time runs at half rate here, so this state lasts two seconds.
                wait_tim += Time.deltaTime * 0.50f;
                if (wait_tim >= 1.00f) {
                    wait_tim = 0;
                    state++;
                }
                break;
            case 5:
                // Clears the revive and fever flags and marks the revive finished, one state
                // before the curtain reopens.
                tgr_flg = 0;
                inazuma_flg = 0;
                fever_flg = 0;
                tgr_end = 1;
                state++;
                break;
            case 6:
                if (GameUI.IsMakuClose()) {
                    PeopleManage.MainShipVisible(true);
                    PeopleManage.RecoverCap();
                    // Shows the background for the following enemy type: EnemyType 0 gives 1, a
                    // dark map, and 4 gives 5, which falls to the default normal map.
                    enemyTypeBack(BattleManage.EnemyType + 1);
                    state++;
                }
                break;
            case 7:
                wait_tim += Time.deltaTime * 1.00f;
                if (wait_tim >= 0.2f) {
                    GameUI.MakuOpen();
                    MedalSound.CuratinOpenSe();
                    // wait_tim is not reset on this path; states 1 and 10 clear it when the next
                    // sequence's curtain has closed.
                    state = 0;
                }
                break;
            case 10:
                if (GameUI.IsMakuClose()) {
                    // The fever map is swapped in only once the curtain has fully closed.
                    feverBack();
                    wait_tim = 0;
                    state++;
                }
                break;
            case 11:
                wait_tim += Time.deltaTime * 1.00f;
                if (wait_tim >= 0.2f) {
                    GameUI.MakuOpen();
                    MedalSound.CuratinOpenSe();
                    // Moves to 12, which no case handles, so the machine idles there until
                    // GodRevive or Fever sets a new state; a nonzero state is still logged each
                    // frame.
                    state++;
                }
                break;

            default:
                break;
        }
    }

    public virtual void GodRevive() {
        // Starts the revive sequence and resets tgr_end, so CheckEndGodRevive returns 0 until
        // state 5 runs.
        state = 1;
        tgr_flg = 1;
        tgr_end = 0;
        write_col.a = 0;
        GameUI.MakuClose();
        MedalSound.CurtainCloseSe();
    }

    public virtual void Fever() {
        // fever_flg stays 1 after the fever sequence; only Awake and state 5 of the revive
        // sequence clear it.
        fever_flg = 1;
        state = 10;
        GameUI.MakuClose();
        MedalSound.CurtainCloseSe();
    }

    public virtual Int32 CheckEndGodRevive() {
        return (tgr_end);
    }

    void normalBack() {
        map01.SetActive(true);
        map02.SetActive(false);
        map03.SetActive(false);
    }

    void darkBack() {
        map01.SetActive(false);
        map02.SetActive(true);
        map03.SetActive(false);
    }

    void feverBack() {
        map01.SetActive(false);
        map02.SetActive(false);
        map03.SetActive(true);
        // Hides the main ship; in this class only state 6 of the revive sequence shows it again.
        PeopleManage.MainShipVisible(false);
    }

    void enemyTypeBack(int type) {
        // Enemy types 1, 3 and 4 get the dark map; 0, 2 and any other value get the normal one.
        switch (type) {
            case 0://Hades
                normalBack();
                break;
            case 1://Apolon
                darkBack();
                break;
            case 2://Medousa
                normalBack();
                break;
            case 3://Dragon
                darkBack();
                break;
            case 4://Zeus
                darkBack();
                break;
            default:
                normalBack();
                break;
        }
    }

    public virtual void Main() {
    }
}
