/*
 * Plays the game automatically: GetShootPos picks a screen point to fire at, and CoinShop buys
 * upgrades in a fixed priority order. A shared cooldown, bot_cnt, is set by BotCnt whenever a
 * firing point is returned and counted down in FixedUpdate, and it gates how often a new point is
 * chosen. Targeting prefers a kinematic PrizeMover inside an x band; failing that, it holds fire
 * with an off-screen point or cycles through preset pixel positions. The targeting and cooldown
 * state is static, so the static methods share it.
 */
using System;
using UnityEngine;

[Serializable()]
public class BOT : MonoBehaviour
{
    public Boolean use_bot;
    public static Boolean use = false;

    public static int bot_idx = 0;
    /// <summary>
    /// Must not exceed the length of bot_shoot_pos, because GetShootPos indexes that array with
    /// bot_idx modulo this value.
    /// </summary>
    public static int bot_pos_max = 4;

    public GUIStyle gui_style;
    public static UnityEngine.Camera cam;
    /// <summary>
    /// Fallback firing points in screen pixels, the same units GetShootPos produces when it scales
    /// a viewport point by the screen size.
    /// </summary>
    public static Vector3[] bot_shoot_pos = new Vector3[] { new Vector3(360f, 150f, 0f), new Vector3(600f, 500f, 0f), new Vector3(880f, 300f, 0f), new Vector3(1000f, 700f, 0f) };

    double time_cnt = 0;
    double hour_cnt = 0;
    int hour_num = 0;

    public static float bot_cnt;
    public static Boolean bot_wait_flg;

    public static int def_mdl_num = -1;

    public int[] itemidx = new int[] { 3, 4, 2, 5, 1, 0, 6 };

    public static Boolean draw_flag;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    void FixedUpdate() {
        // Counts the cooldown down in fixed steps; with a fixedDeltaTime of 0.02, the normal 0.5
        // cooldown lasts 25 steps.
        bot_cnt -= Time.fixedDeltaTime;
    }

    /// <summary>
    /// While bot_cnt is positive this returns a zero vector. bot_cnt is set here, by BotCnt, and
    /// counted down in FixedUpdate.
    /// </summary>
    public static Vector3 GetShootPos() {
        Vector3 ret_vec = new Vector3();
        if (bot_cnt > 0) {
        } else {
            if (def_mdl_num == -1) {
                def_mdl_num = Score.GetScore();
            }

            var mdls = new PrizeMover[] { };
            mdls = (PrizeMover[])FindObjectsOfType(typeof(PrizeMover));

            int idx = -1;
            // minx holds the largest x seen so far, so the rightmost kinematic prize with x
            // between -3 and 3.5 wins; prizes at -2, 1 and 3.6 give the one at 1.
            float minx = -1000;

            int i = 0;
            bool isNotFoundFlag = false;
            foreach (PrizeMover mdl in mdls) {
                var rgd = (Rigidbody)mdl.gameObject.GetComponent(typeof(Rigidbody));

                if (rgd.isKinematic) {
                    if ((mdl.transform.position.x > -3f) &&
                        (mdl.transform.position.x < 3.5f) &&
                        (mdl.transform.position.x > minx)) {
                        minx = mdl.transform.position.x;
                        idx = i;
                    }
                    // A kinematic prize in the wider band from -6 to 3.5 that misses the narrow
                    // band makes the caller hold fire instead of using a preset point.
                    if ((mdl.transform.position.x > -6f) &&
                        (mdl.transform.position.x < 3.5f)) {
                        isNotFoundFlag = true;
                    }
                }
                i++;
            }

            if (idx >= 0) {
                // Viewport coordinates run from 0 to 1, so scaling by the screen size gives
                // pixels.
                var pos = cam.WorldToViewportPoint(mdls[idx].transform.position);
                pos.x *= Screen.width;
                pos.y *= Screen.height;

                BotCnt();
                return pos;
            } else {
                if (isNotFoundFlag == true) {// ちゃんと見つけているが、表示されていない場合はじっとする
                    return new Vector3(10000f, 0, 0);
                }
                // While waiting, the bot holds fire until the two scores together reach 20; the
                // call that clears the flag still holds, and firing resumes on the next call.
                if (bot_wait_flg == true) {
                    if (Score.GetScore() + Score.GetScoreBuy() >= 20) {
                        bot_wait_flg = false;
                    }
                    return new Vector3(10000f, 0, 0);
                } else {
                    // When the scores are nearly gone the bot enters the wait, but this call still
                    // falls through and fires at a preset point.
                    if (Score.GetScore() + Score.GetScoreBuy() <= 1) {
                        if (DebugGame.BotDummyAds()) {
                            Score.score += 20;
                            PlayTime.scnt += 35.0f;
                            PocStoreReport.AddRewardAd();
                        }
                        bot_wait_flg = true;
                    }
                }

                // Cycles the presets: with bot_idx 3 and bot_pos_max 4, point 3 is used and
                // bot_idx wraps to 0.
                int n = bot_idx;
                bot_idx = (bot_idx + 1) % bot_pos_max;
                BotCnt();

                return (bot_shoot_pos[n]);
            }
        }
        // Reached only while the cooldown is still positive.
        return ret_vec;
    }

    public static Boolean Use() {
        return use;
    }

    public static void BotCnt() {
        if (ShootMedal.GetRapidFlag()) {
            bot_cnt = 0.1f;// 連射中
        } else {
            bot_cnt = 0.5f;// 通常射撃
        }
    }

    /// <summary>
    /// Buys at most one item per call, and nothing while the total score is below 200.
    /// </summary>
    public virtual void CoinShop() {
        //既に買っておこう
        if (Score.GetTotalScore() < 200) {
            return;
        }

        int idx = -1;

        // Takes the first entry of itemidx whose effect level is below the maximum, so the order
        // 3,4,2,5,1,0,6 means shield, sword, armor, hammer, bracelet, helm, then boots.
        for (int i = 0; i < itemidx.Length; i++) {
            if (PrizeManage.CheckPrizeEffectNum(itemidx[i]) < PrizeManage.GetPrizeLevelMax()) {
                idx = itemidx[i];
                break;
            }
        }

        if (idx != -1) {
            switch (idx) {
                case 0:
                    StoreGet.GetHelm();
                    break;
                case 1:
                    StoreGet.GetBrecelet();
                    break;
                case 2:
                    StoreGet.GetArmor();
                    break;
                case 3:
                    StoreGet.GetShield();
                    break;
                case 4:
                    StoreGet.GetSword();
                    break;
                case 5:
                    StoreGet.GetHammer();
                    break;
                case 6:
                    StoreGet.GetBoots();
                    break;
            }
        } else if (VacumBtn.GetVacumFlag() == false) {
            // Runs only once every listed item is at its maximum level.
            StoreGet.GetVacuum();
        } else {
            if (StateSystem.dispcoinnum > 150) {// 持っているクリアメダルが、150以上なら
                if (MedalGetMulti.state == 0) {
                    // Because the method already returned below 200, the second branch covers
                    // totals of 200 to 499.
                    if (Score.GetTotalScore() >= 500) {
                        StoreGet.GetCoinGet2();
                    } else if (Score.GetTotalScore() >= 200) {
                        StoreGet.GetCoinGet3();
                    }
                    return;
                }
            }
        }
    }

    public virtual void VacumUse() {
        if (StateSystem.dispcoinnum > 50) {
        }
    }

    public virtual void Main() {
    }
}
