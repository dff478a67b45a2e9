/*
 * Fires medals from screen input. The player runs at frame rate, while BOT.Use() routes a bot
 * through the physics step instead. Shoot keeps five launcher slots, each with its own cooldown,
 * and limits the ready slots to the player's score. It then casts a camera ray through the box
 * collider onto one of four walls and spawns a thrown Item_Medal just behind the hit point. Rapid
 * fire, started through RapidFire and extended by AddRapidFireSec, skips the cooldown and the cost
 * until its static timer runs out. OnGUI draws either the ready-slot strip or the shrinking
 * rapid-fire gauge.
 */
using UnityEngine;

[System.Serializable]
public class ShootMedal : MonoBehaviour
{
    public Camera shotcamera;
    public Item_Medal shot_medal;
    public LightningEffect lightning_eff;
    public Transform eff;
    public Transform eff_ex;
    public HitWallMedal shot;
    public HitWallMedal shot_ex;
    public Collider box;
    public Transform tap_area;
    bool tap_flag = false;
    public Collider wall1;
    public Collider wall2;
    public Collider wall3;
    public Collider wall4;
    Texture mdlim_tex;
    Texture infi_tex;
    Material mat;
    float wait_sec = 3.5f;
    [System.NonSerialized]
    public static int use_mdl_cnt;
    [System.NonSerialized]
    public static int ad_mdl_cnt;
    float time;
    float[] shot_time;
    [System.NonSerialized]
    public static bool rapid_flag;
    [System.NonSerialized]
    public static float rapid_time;
    int shot_max = 5;
    int shot_num;
    public ChargeRapidTime derayRapid;
    [System.NonSerialized]
    public static ChargeRapidTime deray;
    public void Awake()
    {
        deray = derayRapid;
        coin_state = 0;
        tag = "Finish";
        time = Time.time;
        shot_time = new float[shot_max];
        coin_scale_tbl = new float[shot_max];
        coin_scaletim_tbl = new int[shot_max];
        for (int i = 0; i < shot_max; i++)
        {
            shot_time[i] = 0;
            coin_scale_tbl[i] = 1.0f;
            // Each slot's scale-timer phase is offset by 6 ticks, starting at 30, 24, 18, 12 and
            // 6. This way the slot icons pulse out of step.
            coin_scaletim_tbl[i] = 30 - (i * (6));
        }
        useGUILayout = false;
    }
    public void Start()
    {
        mdlim_tex = CommonObject.GetTexture();
        infi_tex = CommonObject.GetTexture();
        mat = CommonObject.GetMaterial();
        // The pixel rects are converted against the texture before OnGUI uses them as texture
        // coordinates.
        cuv_rect = Util.ConvLT2LB(cuv_rect, mdlim_tex);
        nuv_rect = Util.ConvLT2LB(nuv_rect, mdlim_tex);
        BOT.cam = shotcamera;
    }
    public void Update()
    {
		
        if (BOT.Use()) return;
        Shoot();
    }
    public void FixedUpdate()
    {
        if (!BOT.Use()) return;
        Shoot();
    }
    public virtual bool Shoot()
    {
        if (ProjManage.CheckMainGameInput() == 0) return true;
        if (DebugGame.IsDebug()) return true;
        UIAction();

        // The elapsed time since the last call is subtracted from each cooling slot and from the
        // rapid timer.
        float ex_time = time;
        time = Time.time;
        int no_shot = 0;
        int get_medal_hit = -1;
        shot_num = 0;
		int coin_num = Score.GetTotalScore();
		
        for (int i = 0; i < shot_max; i++)
        {
            if (shot_time[i] > 0)
            {
                shot_time[i] -= (time - ex_time);
            }
            else
            {
                // A ready slot counts only while the score can still pay for it. get_medal_hit
                // ends up as the highest ready slot that was paid for. For example, with a score
                // of 2 and all slots ready, shot_num is 2 and get_medal_hit is 1.
                if(coin_num <= 0){
					continue;
				}
				coin_num--;
                shot_num++;
                get_medal_hit = i;
            }
        }

        // rapid time check
        if (rapid_flag == true)
        {
            rapid_time -= (time - ex_time);
            if (rapid_time <= 0)
            {
                rapid_time = 0;
                rapid_flag = false;
            }
        }
        if (!rapid_flag){
            if (shot_num <= 0){
                no_shot = 1;
            }
        }
		
		// With no score left, only rapid fire can shoot.
		if(Score.GetTotalScore() <= 0 && !rapid_flag) return true;
		
        Ray ray = new Ray();
        // Clickでの発射
        if (BOT.Use())
        {
            ray = shotcamera.ScreenPointToRay(BOT.GetShootPos());
        }
        else
        {
            if (TouchManager.ButtonDown())
            {
                ray = shotcamera.ScreenPointToRay(TouchManager.GetPosition());
            }
            else
            {
                return true;
            }
        }

        RaycastHit hit = new RaycastHit();
        if (!BOT.Use())
        {
            if (!TouchManager.ButtonDown())
            {
                return true;
            }
        }

        if (no_shot == 1) return true;
        
        // The box is hit from the camera. The ray then restarts at that point and is tested
        // against the walls in order, and the first hit wins.
        if (box.Raycast(ray, out hit, 100.0f))
        {
            Debug.Log(ray);
            ray.origin = hit.point;

            bool get = false;
            if (wall1.Raycast(ray, out hit, 10000.0f))
            {
                get = true;
            }else if (wall2.Raycast(ray, out hit, 10000.0f))
            {
                get = true;
            }else if (wall3.Raycast(ray, out hit, 10000.0f))
            {
                get = true;
            }else if (wall4.Raycast(ray, out hit, 10000.0f))
            {
                get = true;
            }

            if(get){
                if (tap_flag == false)
                {
                    // The tap hint area is destroyed on the first accepted shot, and tap_flag
                    // makes sure this happens only once.
                    Destroy(tap_area.gameObject);
                    tap_flag = true;
                }

                ray.direction.Normalize();
                // Ray keeps its direction at unit length, so the spawn point sits 6 units back
                // along the ray from the box hit.
                ray.origin -= (ray.direction * 6.0f);

                // A rapid-fire shot costs no score and starts no slot cooldown.
                if (rapid_flag)
                {
                    Item_Medal mdl = null;
                    mdl = (Item_Medal)Instantiate(shot_medal, ray.origin, Quaternion.identity);
                    mdl.MedalThrow(ray.direction);
                    LightningEffect effect = null;
                    effect = (LightningEffect)Instantiate(lightning_eff, ray.origin, Quaternion.LookRotation(ray.direction, Vector3.up));
                    effect.SetDirection(ray.direction);
                    MedalSound.PowerOfLighting();
                }
                else
                {

                    Item_Medal mdl = null;
                    mdl = (Item_Medal)Instantiate(shot_medal, ray.origin, Quaternion.identity);
                    mdl.MedalThrow(ray.direction);
                    MedalSound.CoinShoot();

                    SetCoinWaitTim(get_medal_hit);
                    Score.ScoreCount(-1);
                }

                use_mdl_cnt++;
                ad_mdl_cnt++;
            }
        }
        return true;
    }

    public virtual void SetCoinWaitTim(int idx)
    {
        // Either the chosen slot gets the full wait, or the wait is placed on the next slot, which
        // passes its own remaining time to the chosen one. For example, with a score of 10, idx 2,
        // and slot 3 at 1.2 s, slot 2 becomes 1.2 s and slot 3 becomes 3.5 s.
        if (idx >= (shot_max - 1) || idx >= (Score.GetTotalScore() - 1) || idx == 0)
        {
            shot_time[idx] = wait_sec;
        }
        else
        {
            shot_time[idx] = shot_time[idx + 1];
            shot_time[idx + 1] = wait_sec;
        }
    }

    public static void RapidFire()
    {
        PopUpManage2.CreatePopUp(6);
        ChargeRapidTime ins = null;
        // Copies the ChargeRapidTime template that was stored in the static field during Awake and
        // activates the copy. Rapid fire itself begins only when AddRapidFireSec runs.
        ins = (ChargeRapidTime)Instantiate(deray, Vector3.zero, Quaternion.identity);
        ins.gameObject.SetActive(true);
        
    }

    public static void AddRapidFireSec()
    {
        rapid_flag = true;
        // Seconds are added to any time already left, so several pickups stack.
        rapid_time += PrizeManage.GetRapidFireSec();
    }

    public int size_x;
    public int size_y;
    public int base_x;
    public int base_y;
    public float cuv_sx = 0.875f;
    public float cuv_sy = 0.3125f;
    public float cuv_ex = 0.0625f;
    public float cuv_ey = 0.0625f;
    public float nuv_sx = 0.9375f;
    public float nuv_sy = 0.3125f;
    public float nuv_ex = 0.0625f;
    public float nuv_ey = 0.0625f;

    Rect cuv_rect = new Rect(0, (224), (64), (64));
    Rect nuv_rect = new Rect(0, (288), (320), (64));

    public float uv_x = 0.875f;
    public float uv_y = 0.25f;
    public float uv_sizex = 0.125f;
    public float uv_sizey = 0.0625f;

    public int infi_x;
    public int infi_y;
    public int inif_sizex;
    public int inif_sizey;

    public int coin_state;
    public float[] coin_scale_tbl;
    public int[] coin_scaletim_tbl;

    public void OnGUI()
    {
        GUI.depth = 10;

        // Drawing happens only in the Repaint pass, so layout and input events do not draw twice.
        if (Event.current.type == EventType.Repaint)
        {
            if (ProjManage.CheckMainGameInput() == 0) return;
            if (rapid_flag)
            {
                // The gauge shrinks in proportion to the rapid time left, capped at full size. For
                // example, half the time left gives 32·ResolutionWidth by 16·ResolutionHeight,
                // centred at 27% of the screen height.
                float rate = rapid_time / PrizeManage.GetRapidFireSec();
                if (rate > 1.0f) rate = 1.0f;
                inif_sizex = (int)((64) * DeviceInfo.ResolutionWidth * rate);
                inif_sizey = (int)((32) * DeviceInfo.ResolutionHeight * rate);

                infi_x = (int)(Screen.width / 2.0f);
                infi_y = (int)(Screen.height * 0.27f);
                infi_x = (int)(infi_x - (inif_sizex * 0.5f));
                infi_y = (int)(infi_y - (inif_sizey * 0.5f));
                Graphics.DrawTexture(new Rect(infi_x, infi_y, inif_sizex, inif_sizey), infi_tex, new Rect(uv_x, uv_y, uv_sizex, uv_sizey), 0, 0, 0, 0, mat);
            }
            else
            {
                size_x = (int)((16) * DeviceInfo.ResolutionWidth);
                size_y = (int)((16) * DeviceInfo.ResolutionHeight);

                base_x = (int)(Screen.width / 2.0f);
                base_y = (126);
                base_x = (int)(base_x - (size_x * 5 * 0.5f));
                base_y = (int)(base_y * DeviceInfo.ResolutionHeight);

                // The five-slot background strip is drawn only while some slot is not ready. Then
                // shot_num coin icons are drawn over it from the left.
                if (shot_num < 5)
                    Graphics.DrawTexture(new Rect(base_x, base_y, size_x * 5, size_y), mdlim_tex, nuv_rect, 0, 0, 0, 0, mat);
                if (shot_num > 0)
                {
                    // The UV width covers one 64-pixel icon per ready slot out of a 1024-wide
                    // texture. For example, 3 ready slots give 0.1875.
                    cuv_rect.width = ((64) * shot_num) / 1024.0f;
                    Graphics.DrawTexture(new Rect(base_x, base_y, size_x * shot_num, size_y), mdlim_tex, cuv_rect, 0, 0, 0, 0, mat);
                }
            }

        }
    }

    public virtual void UIAction()
    {
        switch (coin_state)
        {
            case 0:
                CoinScaleAction();
                break;
            case 1:
                break;
            case 2:
                break;
        }
    }

    public virtual void CoinScaleAction()
    {
        // Each tick moves a slot's timer forward. From 30 to 59 it eases the scale toward 1.1, and
        // from 60 to 89 it eases it back toward 1.0. At 90 it wraps to 20, so ticks 20 to 29 hold
        // still.
        for (int i = 0; i < shot_max; i++)
        {
            coin_scaletim_tbl[i]++;
            if (coin_scaletim_tbl[i] >= 90)
            {
                coin_scaletim_tbl[i] = 20;
            }
            else if (coin_scaletim_tbl[i] >= 60)
            {
                coin_scale_tbl[i] -= ((coin_scale_tbl[i] - 1.0f) / 30.0f);
            }
            else if (coin_scaletim_tbl[i] >= 30)
            {
                coin_scale_tbl[i] += ((1.1f - coin_scale_tbl[i]) / 30.0f);
            }
        }
    }

    public static int GetUseMedalNum()
    {
        return use_mdl_cnt;
    }

    public static bool GetRapidFlag()
    {
        return rapid_flag;
    }

    public virtual bool IsSmartPhone()
    {
        // Reports true only for iPhone and Android players.
        bool flg = (Application.platform == RuntimePlatform.IPhonePlayer);
        if (!flg)
        {
            flg = (Application.platform == RuntimePlatform.Android);
        }
        return flg;
    }
}
