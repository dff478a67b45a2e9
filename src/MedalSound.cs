/*
 * Plays the game's sound effects and background music through one persistent MedalSound instance.
 * Awake makes the first instance a static singleton that survives scene loads and destroys any
 * later copy, and every static helper checks that singleton before calling Play on one AudioSource
 * assigned in the inspector. Background music runs as a small state machine stepped once per
 * FixedUpdate. The request methods set bgm_state and bgm_req, and BGMState then fades the current
 * track out by 0.05 per step, stops it, and starts the requested track looping at full volume.
 * When ProjManage.bgm_off is nonzero, the music methods return at once, but sound effects still
 * play.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MedalSound : MonoBehaviour
{
    /// <summary>
    /// Each effect field is played by a single static helper below. Only the touch_to_start,
    /// coin_recovery, curtain and kaizoku helpers test their source for null before Play. The rest
    /// expect the field to be assigned in the inspector.
    /// </summary>
    public AudioSource touch_start;
    public AudioSource menu_set;
    public AudioSource menu_sel;
    public AudioSource start;
    public AudioSource menu_call;
    public AudioSource menu_out;
    public AudioSource button_main;
    public AudioSource button_tab;
    public AudioSource coin_get;
    public AudioSource coin_gets;
    public AudioSource prize_get;
    public AudioSource coin_lost;
    public AudioSource bonus_prize_lost;
    public AudioSource prize_hitfall;
    public AudioSource gift_of_coin;
    public AudioSource orb_get;
    public AudioSource medal_knight_get;
    public AudioSource medal_bishop_get;
    public AudioSource medal_brave_get;
    public AudioSource bonus_prize_whit;
    public AudioSource coin_rev;
    public AudioSource medal_powup;
    public AudioSource prize_slow;
    public AudioSource coin_shoot;
    public AudioSource coin_powshoot;
    public AudioSource tap;
    public AudioSource slide;
    public AudioSource coin_whit;
    public AudioSource coin_prizehit;
    public AudioSource coin_prizehit_hpo;
    public AudioSource vacum_st;
    public AudioSource vacum_ab;
    public AudioSource tunami_1;
    public AudioSource tunami_2;
    /// <summary>
    /// bgm is track 0 and fever_bgm is track 1 in GetBGMSource. Every music method reaches them
    /// only through that index.
    /// </summary>
    public AudioSource bgm;
    public AudioSource fever_bgm;
    public AudioSource register;
    public AudioSource bonus_prize_get;
    public AudioSource medal_bonus;
    public AudioSource medal_exp;
    public AudioSource levelup;
    public AudioSource medal_noshoot;
    public AudioSource pusher_start;
    public AudioSource power_of_sea;
    public AudioSource power_of_the_earth;
    public AudioSource coin_shower;
    public AudioSource pol_shot;
    public AudioSource prize_bonus_get;
    public AudioSource btl_battle_call;
    public AudioSource btl_start_call;
    public AudioSource btl_youwin_call;
    public AudioSource btl_soldier_attack;
    public AudioSource btl_knight_attack;
    public AudioSource btl_bishop_attack;
    public AudioSource btl_brave_attack;
    public AudioSource btl_attack_critical;
    public AudioSource btl_attack_end;
    public AudioSource btl_god_end;
    public AudioSource btl_god_revival;
    public AudioSource btl_hades_damage;
    public AudioSource btl_hades_end;
    public AudioSource btl_hades_laugh;
    public AudioSource btl_hades_short_breathed;
    public AudioSource btl_medousa_damage;
    public AudioSource btl_medousa_end;
    public AudioSource btl_medousa_laugh;
    public AudioSource btl_medousa_short_breathed;
    public AudioSource btl_dragon_damage;
    public AudioSource btl_dragon_end;
    public AudioSource btl_dragon_laugh;
    public AudioSource btl_dragon_short_breathed;
    public AudioSource btl_apolon_damage;
    public AudioSource btl_apolon_end;
    public AudioSource btl_apolon_laugh;
    public AudioSource btl_apolon_short_breathed;
    public AudioSource btl_zeus_damage;
    public AudioSource btl_zeus_end;
    public AudioSource btl_zeus_laugh;
    public AudioSource btl_zeus_short_breathed;
    public AudioSource touch_to_start;
    public AudioSource coin_recovery;
    public AudioSource curtain_close;
    public AudioSource curtain_open;
    public AudioSource kaizoku_jamp;
    public AudioSource kaizoku_fall;
    /// <summary>
    /// Indexed directly by stage_id in StageStartSe. The index is range-checked there, but the
    /// element taken from the array is not tested for null.
    /// </summary>
    public AudioSource[] stage_start_buf;

    [NonSerialized]
    public static GameObject soundObject;
    [NonSerialized]
    public static MedalSound snd;
    
    /// <summary>
    /// The music state read by BGMState: 0 idle, 1 fading out, 2 start the requested track, 3 stop
    /// at once, 5 restart the current track. State 3 advances to 4, which has no case, so the
    /// machine idles there.
    /// </summary>
    int	bgm_state;
    
    /// <summary>
    /// The volume written to the current music source during a fade, from 1 (full) down to 0. At
    /// 0.05 per fixed step, a fade from 1 takes about 20 steps.
    /// </summary>
    float	bgm_vol;
    
    /// <summary>
    /// The index of the track now in use, passed to GetBGMSource, so it must stay 0 or 1.
    /// </summary>
    int	bgm_no;
    /// <summary>
    /// The track to start once a fade finishes. State 2 copies it into bgm_no.
    /// </summary>
    int bgm_req;

    /// <summary>
    /// The cast to UnityEngine.Object makes the null test use Unity's equality, so a singleton that
    /// has been destroyed also counts as null and a new instance can take over.
    /// </summary>
    public virtual void Awake()
    {
        if((Object)MedalSound.snd == null)
        {
            MedalSound.soundObject = this.gameObject;
            // GetComponent finds the first MedalSound on this same GameObject, which is normally
            // this component.
            MedalSound.snd = (MedalSound)MedalSound.soundObject.GetComponent(typeof(MedalSound));
            // Keeps the object, and with it any source still playing, alive when scenes change.
            // The static fields therefore stay valid across loads.
            DontDestroyOnLoad(gameObject);
            this.bgm_state = 0;
            this.bgm_vol = 1;
            this.bgm_no = 0;
            this.bgm_req = 0;
        }
        else
        {
            // A second MedalSound, such as the copy placed in a scene that is loaded again,
            // removes its whole GameObject. The running singleton's music state is left untouched.
            Destroy(gameObject);
        }
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Advances the music state machine once per physics step, so fade speed follows the fixed
    /// timestep rather than the frame rate.
    /// </summary>
    public virtual void FixedUpdate()
    {
        this.BGMState();
    }

    /// <summary>
    /// Returns early if either static is already null. Otherwise it destroys the object and clears
    /// both references, so the next MedalSound to run Awake becomes the new singleton.
    /// </summary>
    public static void DestroySound()
    {
        if((Object)MedalSound.snd == null || (Object)MedalSound.soundObject == null)
        {
            return;
        }
        Destroy(MedalSound.soundObject);
        // Unity destroys the object only at the end of the frame, but the statics are cleared
        // right away. Helpers called later in the same frame therefore already do nothing.
        MedalSound.soundObject = null;
        MedalSound.snd = null;
    }

    /// <summary>
    /// Plays the main track directly, outside the state machine. bgm_no, bgm_vol, bgm_state and the
    /// loop flag are all left as they are.
    /// </summary>
    public static void BgmStart()
    {
        if(ProjManage.bgm_off != 0)
        {
            return;
        }
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.bgm.Play();
        }
    }

    public static void TouchStartSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.touch_start.Play();
        }
    }

    public static void MenuSet()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.menu_set.Play();
        }
    }

    public static void MenuSel()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.menu_sel.Play();
        }
    }

    public static void MenuStart()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.start.Play();
        }
    }

    public static void MenuCall()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.menu_call.Play();
        }
    }

    public static void MenuOut()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.menu_out.Play();
        }
    }

    public static void ButtonMain()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.button_main.Play();
        }
    }

    public static void ButtonTab()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.button_tab.Play();
        }
    }

    public static void Register()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.register.Play();
        }
    }

    public static void CoinGet()
    {
        // The implicit bool conversion of a Unity object runs the same existence test as the !=
        // null comparison that follows it.
        if((bool)MedalSound.snd && (Object)MedalSound.snd != null)
        {
            MedalSound.snd.coin_get.Play();
        }
    }

    public static void CoinGets()
    {
        if((bool)MedalSound.snd && (Object)MedalSound.snd != null)
        {
            MedalSound.snd.coin_gets.Play();
        }
    }

    /// <summary>
    /// Plays the coin_lost source.
    /// </summary>
    public static void CoinOut()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.coin_lost.Play();
        }
    }

    public static void PrizeGet()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.prize_get.Play();
        }
    }

    public static void BonusPrizeGet()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.bonus_prize_get.Play();
        }
    }

    public static void BonusPrizeLost()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.bonus_prize_lost.Play();
        }
    }

    public static void PrizeHitFall()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.prize_hitfall.Play();
        }
    }

    public static void BonusPrizeWHit()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.bonus_prize_whit.Play();
        }
    }

    public static void GetGiftOfCoin()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.gift_of_coin.Play();
        }
    }

    public static void OrbGet()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.orb_get.Play();
        }
    }

    public static void MedalKnightGet()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.medal_knight_get.Play();
        }
    }

    public static void MedalBishopGet()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.medal_bishop_get.Play();
        }
    }

    public static void MedalBraveGet()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.medal_brave_get.Play();
        }
    }

    public static void BonusMedal()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.medal_bonus.Play();
        }
    }

    public static void BonusExp()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.medal_exp.Play();
        }
    }

    public static void LevelUp()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.levelup.Play();
        }
    }

    public static void CoinRev()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.coin_rev.Play();
        }
    }

    public static void NoCoinShoot()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.medal_noshoot.Play();
        }
    }

    public static void MedalPosUP()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.medal_powup.Play();
        }
    }

    public static void PusherStart()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.pusher_start.Play();
        }
    }

    public static void PrizeSlow()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.prize_slow.Play();
        }
    }

    public static void CoinShoot()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.coin_shoot.Play();
        }
    }

    public static void CoinPowShoot()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.coin_powshoot.Play();
        }
    }

    public static void Tap()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.tap.Play();
        }
    }

    public static void Slide()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.slide.Play();
        }
    }

    public static void CoinWallHit()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.coin_whit.Play();
        }
    }

    public static void CoinPrizeHit()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.coin_prizehit.Play();
        }
    }

    public static void CoinPrizeHitHPO()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.coin_prizehit_hpo.Play();
        }
    }

    public static void VacumStart()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.vacum_st.Play();
        }
    }

    public static void VacumAb()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.vacum_ab.Play();
        }
    }

    public static void Tunami1()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.tunami_1.Play();
        }
    }

    public static void Tunami2()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.tunami_2.Play();
        }
    }

    /// <summary>
    /// Next fixed step, BGMReq starts fading out the track in bgm_no, and the main track (0)
    /// follows. If a fade is already running, only the target changes and the volume keeps falling
    /// from where it is. If track 0 is already playing, it still fades out and restarts from the
    /// beginning.
    /// </summary>
    public static void BGMReq()
    {
        if(ProjManage.bgm_off != 0)
        {
            return;
        }
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.bgm_state = 1;
        }
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.bgm_req = 0;
        }
    }

    /// <summary>
    /// Same as BGMReq but targets fever_bgm. Example from idle with bgm_no 0 and volume 1: about 20
    /// steps fade bgm to 0 and stop it. The next step sets bgm_no to 1 and plays fever_bgm looping
    /// at volume 1.
    /// </summary>
    public static void FeverBGMReq()
    {
        if(ProjManage.bgm_off != 0)
        {
            return;
        }
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.bgm_state = 1;
        }
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.bgm_req = 1;
        }
    }

    /// <summary>
    /// Stops the current track at once and leaves bgm_state unchanged. If called during a fade,
    /// state 1 keeps running: the next step takes bgm_vol from 0 to -0.05, clamps it, moves to
    /// state 2, and the requested track still starts.
    /// </summary>
    public static void BGMStopReq()
    {
        if(ProjManage.bgm_off != 0)
        {
            return;
        }
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.BGMStop();
        }
    }

    /// <summary>
    /// Restarts the bgm_no track from its beginning at full volume, looping, without going through
    /// a fade or changing bgm_state.
    /// </summary>
    public static void BGMPlayReq()
    {
        if(ProjManage.bgm_off != 0)
        {
            return;
        }
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.BGMReplay();
        }
    }

    public static void PowerOfSea()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.power_of_sea.Play();
        }
    }

    public static void PowerOfTheEarth()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.power_of_the_earth.Play();
        }
    }

    public static void CoinShowerSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.coin_shower.Play();
        }
    }

    public static void PowerOfLighting()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.pol_shot.Play();
        }
    }

    /// <summary>
    /// Plays the same bonus_prize_get source as BonusPrizeGet.
    /// </summary>
    public static void BonusCoinGetSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.bonus_prize_get.Play();
        }
    }

    /// <summary>
    /// This helper and the five after it also test their own source. A scene where that field is
    /// unassigned just stays silent for that effect.
    /// </summary>
    public static void TouchToStartse()
    {
        if((Object)MedalSound.snd != null && (Object)MedalSound.snd.touch_to_start != null)
        {
            MedalSound.snd.touch_to_start.Play();
        }
    }

    public static void CoinRecoveyrSe()
    {
        if((Object)MedalSound.snd != null && (Object)MedalSound.snd.coin_recovery != null)
        {
            MedalSound.snd.coin_recovery.Play();
        }
    }

    public static void CurtainCloseSe()
    {
        if((Object)MedalSound.snd != null && (Object)MedalSound.snd.curtain_close != null)
        {
            MedalSound.snd.curtain_close.Play();
        }
    }

    public static void CuratinOpenSe()
    {
        if((Object)MedalSound.snd != null && (Object)MedalSound.snd.curtain_open != null)
        {
            MedalSound.snd.curtain_open.Play();
        }
    }

    public static void KaizokuJumpSe()
    {
        if((Object)MedalSound.snd != null && (Object)MedalSound.snd.kaizoku_jamp != null)
        {
            MedalSound.snd.kaizoku_jamp.Play();
            // Writes a line to the Unity console on every jump sound.
            Debug.Log("Play kaizoku_jamp");
        }
    }

    public static void KaizokuFallSe()
    {
        if((Object)MedalSound.snd != null && (Object)MedalSound.snd.kaizoku_fall != null)
        {
            MedalSound.snd.kaizoku_fall.Play();
        }
    }

    /// <summary>
    /// Plays the clip for one stage from stage_start_buf.
    /// </summary>
    public static void StageStartSe(int stage_id)
    {
        if((Object)MedalSound.snd == null)
        {
            return;
        }
        // Valid ids run from 0 to Length - 1. For example, with three entries, ids -1 and 3 both
        // return silently.
        if(stage_id < 0 || stage_id >= MedalSound.snd.stage_start_buf.Length)
        {
            return;
        }
        AudioSource se = MedalSound.snd.stage_start_buf[stage_id];
        se.Play();
    }

    public static void BattleCallSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_battle_call.Play();
        }
    }

    public static void StartCallSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_start_call.Play();
        }
    }

    public static void YouWinCallSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_youwin_call.Play();
        }
    }

    public static void SoldierAttackSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_soldier_attack.Play();
        }
    }

    public static void KnightAttackSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_knight_attack.Play();
        }
    }

    public static void BishopAttackSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_bishop_attack.Play();
        }
    }

    public static void BraveAttackSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_brave_attack.Play();
        }
    }

    public static void AttackCritical()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_attack_critical.Play();
        }
    }

    public static void AttackEnd()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_attack_end.Play();
        }
    }

    public static void GodEndSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_god_end.Play();
        }
    }

    public static void GodRevivalSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_god_revival.Play();
        }
    }

    public static void HadesDamageSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_hades_damage.Play();
        }
    }

    public static void HadesEndSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_hades_end.Play();
        }
    }

    public static void HadesLaughSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_hades_laugh.Play();
        }
    }

    public static void HadesShortBreathedSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_hades_short_breathed.Play();
        }
    }

    public static void MedousaDamageSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_medousa_damage.Play();
        }
    }

    public static void MedousaEndSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_medousa_end.Play();
        }
    }

    public static void MedousaLaughSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_medousa_laugh.Play();
        }
    }

    public static void MedousaShortBreathedSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_medousa_short_breathed.Play();
        }
    }

    public static void DragonDamageSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_dragon_damage.Play();
        }
    }

    public static void DragonEndSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_dragon_end.Play();
        }
    }

    public static void DragonLaughSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_dragon_laugh.Play();
        }
    }

    public static void DragonShortBreadhedSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_dragon_short_breathed.Play();
        }
    }

    public static void ApolonDamageSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_apolon_damage.Play();
        }
    }

    public static void ApolonEndSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_apolon_end.Play();
        }
    }

    public static void ApolonLaughSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_apolon_laugh.Play();
        }
    }

    public static void ApolonShortBreadhedSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_apolon_short_breathed.Play();
        }
    }

    public static void ZeusDamageSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_zeus_damage.Play();
        }
    }

    public static void ZeusEndSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_zeus_end.Play();
        }
    }

    public static void ZeusLaughSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_zeus_laugh.Play();
        }
    }

    public static void ZeusShortBreadedSe()
    {
        if((Object)MedalSound.snd != null)
        {
            MedalSound.snd.btl_zeus_short_breathed.Play();
        }
    }

    /// <summary>
    /// Called once per FixedUpdate. A request for a new track moves through state 1 (fade steps),
    /// then state 2 (one step to swap and start). Any state without a case, 0 and 4 included, does
    /// nothing.
    /// </summary>
    public virtual void BGMState()
    {
        AudioSource bgm_src = null;
        switch(this.bgm_state)
        {
        case 0:
        {
            return;
        }
        case 1:
        {
            // The volume drops before it is applied, so the first fade step from 1 already plays
            // the track at 0.95.
            this.bgm_vol -= 0.05f;
            bgm_src = this.GetBGMSource(this.bgm_no);
            bgm_src.volume = this.bgm_vol;
            // When the value reaches or passes zero, it is clamped to 0, the source stops, and the
            // machine moves to state 2 for the next step.
            if(!(this.bgm_vol > 0))
            {
                this.bgm_vol = 0;
                this.bgm_state ++;
                bgm_src.Stop();
            }
            break;
        }
        case 2:
        {
            // The requested index becomes the current one here, so later fades and BGMStop act on
            // the new track.
            this.bgm_no = this.bgm_req;
            bgm_src = this.GetBGMSource(this.bgm_no);
            // The new track starts at full volume straight away, with no fade-in, and the machine
            // returns to idle.
            bgm_src.Play();
            bgm_src.loop = true;
            this.bgm_vol = 1f;
            bgm_src.volume = this.bgm_vol;
            this.bgm_state = 0;
            break;
        }
        case 3:
        {
            // Stops the current track with no fade and moves to state 4, where the machine stays
            // until a request sets bgm_state again.
            bgm_src = this.GetBGMSource(this.bgm_no);
            this.bgm_vol = 0;
            this.bgm_state ++;
            bgm_src.Stop();
            break;
        }
        case 5:
        {
            // Restarts the current track without changing bgm_no, in the same way BGMReplay does,
            // then returns to idle.
            bgm_src = this.GetBGMSource(this.bgm_no);
            bgm_src.Play();
            bgm_src.loop = true;
            this.bgm_vol = 1f;
            bgm_src.volume = this.bgm_vol;
            this.bgm_state = 0;
            break;
        }
        }
    }

    /// <summary>
    /// Maps a track index to its source: 0 gives bgm and 1 gives fever_bgm. Any other value returns
    /// null, which the callers then use directly.
    /// </summary>
    public virtual AudioSource GetBGMSource(int no)
    {
        AudioSource ret = null;
        switch(no)
        {
        case 0:
        {
            ret = this.bgm;
            break;
        }
        case 1:
        {
            ret = this.fever_bgm;
            break;
        }
        }
        return ret;
    }

    /// <summary>
    /// Sets bgm_vol to 0 but leaves the source's own volume setting alone. Only BGMReplay or state
    /// 2 or 5 sets the volume back to 1.
    /// </summary>
    public virtual void BGMStop()
    {
        AudioSource bgm_src = null;
        bgm_src = this.GetBGMSource(this.bgm_no);
        this.bgm_vol = 0;
        bgm_src.Stop();
    }

    /// <summary>
    /// AudioSource.Play restarts a source that is already playing, so this always starts the track
    /// from its beginning. The loop flag is set and the volume goes back to 1.
    /// </summary>
    public virtual void BGMReplay()
    {
        AudioSource bgm_src = null;
        bgm_src = this.GetBGMSource(this.bgm_no);
        bgm_src.Play();
        bgm_src.loop = true;
        this.bgm_vol = 1f;
        bgm_src.volume = this.bgm_vol;
    }

    public virtual void Main()
    {
    }
}
