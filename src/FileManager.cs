/*
 * Saves and restores the game's state through a sequential stream, jsStream, and adds a second
 * stream of hash strings through SecureFile. Save writes the values in a fixed order: a save flag,
 * the version, ad and timer fields, shop timestamps, the StateSystem counters, gauge and
 * multiplier values, play time, statistics, store history and prize counts. It then writes one
 * record group per kind of scene object: enemy and battle values, waiting and placed people, coin
 * showers, medals, prizes, exp items, pushers, rapid fire, slow items and orbs. Load reads the
 * same sequence back in the same order, so every write and its read must stay paired. People data
 * is only buffered into this component's arrays, which other code then reads through the static
 * accessors via myObj. Physical items are rebuilt at once by instantiating the prefab fields and
 * setting their transforms.
 */
using UnityEngine;

using System;


public class FileManager : MonoBehaviour
{

    //jslibから変数取得用

    public byte getbyte;//バイト
    /// <summary>
    /// Besides being set through FileManInt, Load and the *Load helpers reuse getint as scratch for
    /// the version, flags, counts and prize values, so after a load it holds whatever was read
    /// last.
    /// </summary>
    public int getint;//INT型
    public float getfloat;//flow型
    public double getdouble;//double型

    //セーブするためのバージョン
    private int verno = 100;
    //deleteバージョン 消したいバージョンを入れよう
    private int delver = 0;

    /// <summary>
    /// Load result read through CheckLoadErr: 0 after a successful load, 1 when there is no file or
    /// when the save flag or version rejects the data; the secure-file step never changes it.
    /// </summary>
    public int save_err;


    //people_shareで使う値
    private int[] people_wait_tmp;

    //people　putシェア
    private int[] people_tmp = null;

    /// <summary>
    /// Buffers filled by PeopleLoad, one entry per placed-people slot, each sized to
    /// PeopleManage.GetPutNumMax(). They stay null until PeopleLoad runs, so the static getters
    /// below throw if called before a load has reached that point.
    /// </summary>
    private float[] people_xpos;
    private float[] people_ypos;
    private float[] people_xvec;
    private float[] people_yvec;

    /// <summary>
    /// Integer halves of the same per-slot records, read in the order state, substate, anmtim, tim
    /// right after the four floats.
    /// </summary>
    private int[] people_state;
    private int[] people_substate;
    private int[] people_anmtim;
    private int[] people_tim;


    //プレハブの種類
    public Transform mprefab;
    /// <summary>
    /// Chosen in MedalPrefabLoad when medal_num is 0 or 1: wartype 1 selects mprefab, and wartypes
    /// 2, 3 and 4 select the knight, bishop and hero prefabs in that order.
    /// </summary>
    public Transform mknightprefab;
    public Transform mbishopprefab;
    public Transform mheroprefab;
    /// <summary>
    /// Selected instead of any medal prefab when the saved bigmedal value is 5 or 10 respectively;
    /// with bigmedal above zero, medal_num and wartype do not affect the choice.
    /// </summary>
    public Transform tower5;
    public Transform tower10;
    public Transform medalex_prefab;
    /// <summary>
    /// Used when medal_num is 3, 5 or 7; medal_num 2 picks medalex_prefab, and any other unlisted
    /// medal_num falls back to mprefab.
    /// </summary>
    public Transform prizem3_prefab;
    public Transform prizem5_prefab;
    public Transform prizem7_prefab;
    /// <summary>
    /// Instantiated once per saved coin-shower record; its fields are then overwritten from the
    /// stream.
    /// </summary>
    public CoinShower coinshower_prefab;

    /// <summary>
    /// PrizePrefabLoad maps prize type 0 to 6 onto the seven groups in this order (bear, brecelet,
    /// crown, key, kabin, hammer, watch), and val 0 to 5 onto the fields numbered 1 to 6. For
    /// example, type 2 and val 4 give prizecrown5_prefab.
    /// </summary>
    public Transform prizebear1_prefab;
    public Transform prizebear2_prefab;
    public Transform prizebear3_prefab;
    public Transform prizebear4_prefab;
    public Transform prizebear5_prefab;
    public Transform prizebear6_prefab;

    public Transform prizebrecelet1_prefab;
    public Transform prizebrecelet2_prefab;
    public Transform prizebrecelet3_prefab;
    public Transform prizebrecelet4_prefab;
    public Transform prizebrecelet5_prefab;
    public Transform prizebrecelet6_prefab;

    public Transform prizecrown1_prefab;
    public Transform prizecrown2_prefab;
    public Transform prizecrown3_prefab;
    public Transform prizecrown4_prefab;
    public Transform prizecrown5_prefab;
    public Transform prizecrown6_prefab;

    public Transform prizekey1_prefab;
    public Transform prizekey2_prefab;
    public Transform prizekey3_prefab;
    public Transform prizekey4_prefab;
    public Transform prizekey5_prefab;
    public Transform prizekey6_prefab;

    public Transform prizekabin1_prefab;
    public Transform prizekabin2_prefab;
    public Transform prizekabin3_prefab;
    public Transform prizekabin4_prefab;
    public Transform prizekabin5_prefab;
    public Transform prizekabin6_prefab;

    public Transform prizehammer1_prefab;
    public Transform prizehammer2_prefab;
    public Transform prizehammer3_prefab;
    public Transform prizehammer4_prefab;
    public Transform prizehammer5_prefab;
    public Transform prizehammer6_prefab;

    public Transform prizewatch1_prefab;
    public Transform prizewatch2_prefab;
    public Transform prizewatch3_prefab;
    public Transform prizewatch4_prefab;
    public Transform prizewatch5_prefab;
    public Transform prizewatch6_prefab;

    /// <summary>
    /// ExpPrefabLoad chooses among these by the saved exp value: 10 gives expm15, 20 gives expm30,
    /// and 30 gives expm50; any other value creates nothing.
    /// </summary>
    public Transform expm15_prefab;
    public Transform expm30_prefab;
    public Transform expm50_prefab;
    /// <summary>
    /// Each of these is instantiated once per record that its loader keeps; pusher, fire and slow
    /// records carry a kinematic flag, while orb records carry only a transform.
    /// </summary>
    public Transform pusherprefab;
    public Transform fireprefab;
    public Transform slowprefab;
    public Transform orbprefab;


    /// <summary>
    /// Static fields are never serialized by Unity; the attribute only makes that explicit. The
    /// value exists only after Awake has run.
    /// </summary>
    [NonSerialized]
    public static FileManager myObj;
    /// <summary>
    /// Sequential reader and writer used by every Save and Load helper; its cursor advances with
    /// each call, so the call order is the file format.
    /// </summary>
    public JSStream jsStream;

    /// <summary>
    /// Must run before any static accessor is used, because those accessors dereference myObj
    /// without a check.
    /// </summary>
    public void Awake()
    {
        // Looks up this component type on its own GameObject, which yields this instance whenever
        // it is the only FileManager there.
        myObj = this.gameObject.GetComponent(typeof(FileManager)) as FileManager;
    }




    public void Start()
    {
    }

    /// <summary>
    /// Reads the whole save if it exists. It checks the save flag and version first; if either
    /// rejects the data, it closes the stream with save_err set to 1, so the caller can start
    /// fresh. Otherwise it restores every field and rebuilds scene objects in the exact order that
    /// Save wrote them. After that, for version 101 or later, it steps through the secure file.
    /// </summary>
    public void Load()
    {
        save_err = 0;

        //ファイルがなければエラー
        if (!jsStream.FileExists())
        {
            // No stream is opened on this path, so no FileLoadEnd is needed.
            Debug.Log("no file");
            save_err = 1;
        }
        else
        {
            // Opens the stream. Both branches below end with FileLoadEnd, so the stream is closed
            // whether the data is accepted or rejected.
            jsStream.MedalFileLoadStart();

            // First int of the file; Save always writes 1 here, and -1 is treated below as a
            // request to discard the data.
            StateSystem.save_flg = jsStream.FileLoadInt();

            int save_ver;
            save_ver = 0;

            getint = 0;
            // Second int is the version that Save wrote from verno.
            getint = jsStream.FileLoadInt();

            Debug.Log(getint);

            Debug.Log(verno);
            save_ver = getint;
            // Rejects the data if the running verno is 99 or lower, if the save flag is -1, or if
            // the stored version is at or below delver. With verno at 100 and delver at 0, the
            // decision rests on the flag and on whether save_ver is positive: for example, a file
            // written with 100 passes.
            if ((verno <= 99) || (StateSystem.save_flg == -1) || (save_ver <= delver))
            {
                Debug.Log("save clear");
                //make newdata
                save_err = 1;
                // Nothing past the version is read, so the stream is simply closed.
                jsStream.FileLoadEnd();
            }
            else
            {

                // All remaining reads in this block must mirror Save field for field; adding a
                // field to one side only shifts every later value.
                if (StateSystem.save_flg != -1)
                {
                    //広告非表示フラグ
                    getint = jsStream.FileLoadInt();

                    // A paid build forces the stored ad flag to 1, so ads are removed regardless
                    // of what the file says.
                    if (ProjManage.paidflg == 1)
                        getint = 1;

                    // Any nonzero stored value counts as ads removed and hides them immediately.
                    ProjManage.removeAds = getint;
                    //広告が非表示だったら
                    if (getint != 0)
                    {
                        PocAdManage.RemoveAd();
                        PocAdManage.AllAdHide();
                    }

                    // Five ints, from year down to minute, followed by the 15 ints that
                    // ShopTimeStampLoad reads; this pairs with the same calls in Save.
                    StateSystem.more_year = jsStream.FileLoadInt();
                    StateSystem.more_month = jsStream.FileLoadInt();
                    StateSystem.more_day = jsStream.FileLoadInt();
                    StateSystem.more_hour = jsStream.FileLoadInt();
                    StateSystem.more_minute = jsStream.FileLoadInt();
                    ShopTimeStampLoad();

                    // shop_info follows the timestamps and comes before the level and coin block.
                    StateSystem.shop_info = jsStream.FileLoadInt();

                    StateSystem.level = jsStream.FileLoadInt();
                    StateSystem.exp = jsStream.FileLoadInt();
                    StateSystem.exp_max = jsStream.FileLoadInt();
                    StateSystem.coin = jsStream.FileLoadInt();

                    StateSystem.coin_buy = jsStream.FileLoadInt();

                    StateSystem.coin_max = jsStream.FileLoadInt();
                    StateSystem.level_up_bonus_num = jsStream.FileLoadInt();
                    StateSystem.vacum_on = jsStream.FileLoadInt();
                    StateSystem.vacum_state = jsStream.FileLoadInt();
                    StateSystem.vacum_time = jsStream.FileLoadInt();

                    //ゲルゲージ
                    Exp.exp_now = jsStream.FileLoadFloat();
                    // Gauge floats, then one int flag, then the multiplier's two ints and one
                    // float; the mix of types must match the FileSave* calls in Save.
                    Exp.exp_next = jsStream.FileLoadFloat();
                    Exp.exp_countmax = jsStream.FileLoadFloat();
                    Exp.exp_vec = jsStream.FileLoadFloat();
                    Exp.exp_pool = jsStream.FileLoadFloat();
                    Exp.exp_poolflg = jsStream.FileLoadInt();
                    MedalGetMulti.coinget_multi = jsStream.FileLoadInt();
                    MedalGetMulti.state = jsStream.FileLoadInt();
                    MedalGetMulti.tim = jsStream.FileLoadFloat();


                    //プレイ時間
                    StateSystem.year = jsStream.FileLoadInt();
                    // The two play-time values are doubles, so they must be read with
                    // FileLoadDouble to keep the stream aligned.
                    StateSystem.day_of_year = jsStream.FileLoadInt();
                    StateSystem.hour = jsStream.FileLoadInt();
                    StateSystem.minute = jsStream.FileLoadInt();
                    StateSystem.playtime = jsStream.FileLoadDouble();
                    StateSystem.playtime_real = jsStream.FileLoadDouble();
                    //統計情報
                    StateSystem.use_mdl_cnt = jsStream.FileLoadInt();
                    // Eleven statistics ints in fixed order, from use_mdl_cnt to tower2.
                    StateSystem.plus_medal_cnt = jsStream.FileLoadInt();
                    StateSystem.lost_mdl_cnt = jsStream.FileLoadInt();
                    StateSystem.bonus1 = jsStream.FileLoadInt();
                    StateSystem.bonus2 = jsStream.FileLoadInt();
                    StateSystem.bonus3 = jsStream.FileLoadInt();
                    StateSystem.exp1 = jsStream.FileLoadInt();
                    StateSystem.exp2 = jsStream.FileLoadInt();
                    StateSystem.exp3 = jsStream.FileLoadInt();
                    StateSystem.tower1 = jsStream.FileLoadInt();
                    StateSystem.tower2 = jsStream.FileLoadInt();

                    //ポケストア配置フラグロード

                    StoreBuyLoad();

                    //prize

                    int type, val;

                    // Reads GetPrizeType() times GetPrizeVal() ints in row-major order: for each
                    // type, every val. Both counts must be the same as when the file was saved, or
                    // every later record shifts.
                    type = 0;
                    for (; type < PrizeManage.GetPrizeType(); type++)
                    {
                        val = 0;
                        for (; val < PrizeManage.GetPrizeVal(); val++)
                        {
                            //prize cnt
                            getint = jsStream.FileLoadInt();
                            Debug.Log("prize cnt : " + getint);
                            // The stored count goes straight into PrizeManage for that type and
                            // val; no range check is made here.
                            PrizeManage.SetPrize(type, val, getint);

                        }

                    }

                    // Object records follow in the same order that Save writes them: enemy,
                    // waiting people, placed people, showers, medals, prizes, exp, pusher, rapid
                    // fire, slow, orb.
                    EnemyLoad();
                    WaitPeopleLoad();
                    PeopleLoad();
                    CoinShowerLoad();
                    MedalPrefabLoad();
                    PrizePrefabLoad();
                    ExpPrefabLoad();
                    PusherPrefabLoad();
                    RapidFirePrefabLoad();
                    SlowPrefabLoad();
                    OrbLoad();
                }
                // Closes the main stream before the secure file is opened.
                jsStream.FileLoadEnd();

                // The secure file is only read for data stored with version 101 or later; Save
                // only writes it when the running verno is 101 or more.
                if (save_ver >= 101)
                {
                    // FileLoad opens the secure file and reports success; if it returns false, the
                    // four secure readers are skipped and the file is not closed here.
                    if ((StateSystem.save_flg != -1)
                        && (SecureFile.getInstance().FileLoad("SECURE_FILE_KEY")))
                    {
                        // Reads the hash strings in the order that Save wrote them: one ad string,
                        // one coin string, one prize string and five enemy strings, eight in all.
                        AdLoadSecure();
                        CoinLoadSecure();
                        PrizeLoadSecure();
                        EnemyLoadSecure();
                        SecureFile.getInstance().FileLoadClose();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes the main stream in the order that Load expects, then, if verno is 101 or more, writes
    /// the secure hash strings. Scene objects are found at call time, so the result reflects
    /// whatever is active in the scene at that moment.
    /// </summary>
    public void Save()
    {
        jsStream.MedalFileSaveStart();
        // Save flag read back first by Load; writing 1 means the file is accepted, unlike -1.
        jsStream.FileSaveInt(1);

        // The version that Load compares against delver.
        jsStream.FileSaveInt(verno);
        jsStream.FileSaveInt(ProjManage.removeAds);
        jsStream.FileSaveInt(StateSystem.more_year);
        jsStream.FileSaveInt(StateSystem.more_month);
        jsStream.FileSaveInt(StateSystem.more_day);
        jsStream.FileSaveInt(StateSystem.more_hour);
        jsStream.FileSaveInt(StateSystem.more_minute);
        // The 15 shop timestamp ints sit between more_minute and shop_info, matching
        // ShopTimeStampLoad in Load.
        ShopTimeStampSave();

        jsStream.FileSaveInt(StateSystem.shop_info);


        jsStream.FileSaveInt(StateSystem.level);
        jsStream.FileSaveInt(StateSystem.exp);
        jsStream.FileSaveInt(StateSystem.exp_max);
        jsStream.FileSaveInt(StateSystem.coin);

        jsStream.FileSaveInt(StateSystem.coin_buy);

        jsStream.FileSaveInt(StateSystem.coin_max);
        jsStream.FileSaveInt(StateSystem.level_up_bonus_num);
        jsStream.FileSaveInt(StateSystem.vacum_on);
        jsStream.FileSaveInt(StateSystem.vacum_state);
        jsStream.FileSaveInt(StateSystem.vacum_time);

        //ゲルゲージ
        jsStream.FileSaveFloat(Exp.exp_now);
        jsStream.FileSaveFloat(Exp.exp_next);
        jsStream.FileSaveFloat(Exp.exp_countmax);
        jsStream.FileSaveFloat(Exp.exp_vec);
        jsStream.FileSaveFloat(Exp.exp_pool);
        jsStream.FileSaveInt(Exp.exp_poolflg);
        jsStream.FileSaveInt(MedalGetMulti.coinget_multi);
        jsStream.FileSaveInt(MedalGetMulti.state);
        jsStream.FileSaveFloat(MedalGetMulti.tim);


        //プレイ時間
        jsStream.FileSaveInt(StateSystem.year);
        jsStream.FileSaveInt(StateSystem.day_of_year);
        jsStream.FileSaveInt(StateSystem.hour);
        jsStream.FileSaveInt(StateSystem.minute);
        jsStream.FileSaveDouble(StateSystem.playtime);
        jsStream.FileSaveDouble(StateSystem.playtime_real);
        //統計情報
        jsStream.FileSaveInt(StateSystem.use_mdl_cnt);
        jsStream.FileSaveInt(StateSystem.plus_medal_cnt);
        jsStream.FileSaveInt(StateSystem.lost_mdl_cnt);
        jsStream.FileSaveInt(StateSystem.bonus1);
        jsStream.FileSaveInt(StateSystem.bonus2);
        jsStream.FileSaveInt(StateSystem.bonus3);
        jsStream.FileSaveInt(StateSystem.exp1);
        jsStream.FileSaveInt(StateSystem.exp2);
        jsStream.FileSaveInt(StateSystem.exp3);
        jsStream.FileSaveInt(StateSystem.tower1);
        jsStream.FileSaveInt(StateSystem.tower2);

        //ポケストア配置フラグセーブ
        StoreBuySave();

        //prize

        int type, val;

        type = 0;
        // Writes GetPrizeType() times GetPrizeVal() counts, type-major, matching the nested read
        // loop in Load.
        for (; type < PrizeManage.GetPrizeType(); type++)
        {
            val = 0;
            for (; val < PrizeManage.GetPrizeVal(); val++)
            {
                jsStream.FileSaveInt(PrizeManage.GetPrize(type, val));
            }
        }



        // The object-record helpers must keep this order, because Load calls the readers in the
        // same sequence without any markers between groups.
        EnemySave();
        WaitPeopleSave();
        PeopleSave();
        CoinShowerSave();
        MedalPrefabSave();
        PrizePrefabSave();
        ExpPrefabSave();
        PusherPrefabSave();
        RapidfirePrefabSave();
        SlowPrefabSave();
        OrbSave();

        // The main stream is closed before the secure file is opened.
        jsStream.FileSaveEnd();

        if (verno >= 101)
        { //セキュアに保存

            // Opens the secure file; the four writers that follow append strings in the order that
            // Load reads them back.
            SecureFile.getInstance().FileSave("SECURE_FILE_KEY");

            // These hashes are taken from the live values just written to the main stream, so they
            // must be computed after those values are final.
            AdSaveSecure();

            CoinSaveSecure();

            PrizeSaveSecure();

            EnemySaveeSecure();

            SecureFile.getInstance().FileSaveClose();
        }
    }


    public void Update()
    {

    }
    /// <summary>
    /// Only stores the value into the matching public field; the four setters differ only in type.
    /// </summary>
    public void FileManByte(byte data)
    {
        getbyte = data;
    }
    public void FileManInt(int data)
    {
        getint = data;
    }
    public void FileManFloat(float data)
    {
        getfloat = data;
    }
    public void FileManDouble(double data)
    {
        getdouble = data;
    }
    /// <summary>
    /// Meaningful only after Load; before the first Load call it returns the default 0.
    /// </summary>
    public int CheckLoadErr()
    {
        return save_err;
    }


    /// <summary>
    /// Writes the store history as counted lists: the reward ad count, then a count and (itemindex,
    /// buycount) int pairs, then a count and (itemindex, buydate) pairs, then 18 timer ints. The
    /// counts let StoreBuyLoad read lists of any length.
    /// </summary>
    public void StoreBuySave()
    {
        //ポケストアの広告回数
        jsStream.FileSaveInt(PocStoreReport.GetRewardAdCount());
        //アイテム購買履歴の数
        jsStream.FileSaveInt(PocStoreReport.GetBuyCountNum());
        int i = 0;
        // The bound is re-queried on each pass, so the list must not change while saving, or the
        // written count will not match the number of pairs.
        for (i = 0; i < PocStoreReport.GetBuyCountNum(); i++)
        {
            PocStoreReport.Data tmp = PocStoreReport.GetBuyCount(i);
            jsStream.FileSaveInt(tmp.itemindex);
            jsStream.FileSaveInt(tmp.buycount);
        }
        //アイテム必須条件用購入履歴
        jsStream.FileSaveInt(PocStoreReport.GetBuyDataNum());
        // Each entry is an int followed by a string, so the matching reader must use
        // FileLoadString for the second field.
        for (i = 0; i < PocStoreReport.GetBuyDataNum(); i++)
        {
            PocStoreReport.Buy tmp = PocStoreReport.GetBuyData(i);
            jsStream.FileSaveInt(tmp.itemindex);
            jsStream.FileSaveString(tmp.buydate);
        }
        //メールコインタイマー
        jsStream.FileSaveInt(NewStoreUI.coin2year);
        jsStream.FileSaveInt(NewStoreUI.coin2month);
        jsStream.FileSaveInt(NewStoreUI.coin2day);
        jsStream.FileSaveInt(NewStoreUI.coin2hour);
        jsStream.FileSaveInt(NewStoreUI.coin2minute);
        jsStream.FileSaveInt(NewStoreUI.coin2sec);
        jsStream.FileSaveInt(NewStoreUI.coin3year);
        jsStream.FileSaveInt(NewStoreUI.coin3month);
        jsStream.FileSaveInt(NewStoreUI.coin3day);
        jsStream.FileSaveInt(NewStoreUI.coin3hour);
        jsStream.FileSaveInt(NewStoreUI.coin3minute);
        jsStream.FileSaveInt(NewStoreUI.coin3sec);
        //メールコインタイマー
        jsStream.FileSaveInt(NewStoreUI.maelyear);
        jsStream.FileSaveInt(NewStoreUI.maelmonth);
        jsStream.FileSaveInt(NewStoreUI.maelday);
        jsStream.FileSaveInt(NewStoreUI.maelhour);
        jsStream.FileSaveInt(NewStoreUI.maelminute);
        jsStream.FileSaveInt(NewStoreUI.maelsec);

    }

    /// <summary>
    /// Mirrors StoreBuySave: it reads each count and loops that many times, pushing the entries
    /// back into PocStoreReport, then restores the 18 timer ints into NewStoreUI.
    /// </summary>
    public void StoreBuyLoad()
    {
        //ポケストアの広告回数
        PocStoreReport.SetRewardAdCount(jsStream.FileLoadInt());
        //アイテム購買履歴の数
        int num = jsStream.FileLoadInt();
        int i = 0;
        int index = 0;
        int count = 0;
        // A stored count of zero skips the loop; each pass consumes exactly two ints.
        for (i = 0; i < num; i++)
        {
            index = jsStream.FileLoadInt();
            count = jsStream.FileLoadInt();
            PocStoreReport.SetBuyCount(index, count);
        }
        //アイテム必須条件用購入履歴
        num = jsStream.FileLoadInt();
        string buydate = string.Empty;
        // Each pass consumes one int and one string, in that order.
        for (i = 0; i < num; i++)
        {
            index = jsStream.FileLoadInt();
            buydate = jsStream.FileLoadString();
            // Entries go back in file order, which is the order GetBuyData returned them at save
            // time.
            PocStoreReport.SetBuyItem(index, buydate);
        }
        //メールコインタイマー
        NewStoreUI.coin2year = jsStream.FileLoadInt();
        NewStoreUI.coin2month = jsStream.FileLoadInt();
        NewStoreUI.coin2day = jsStream.FileLoadInt();
        NewStoreUI.coin2hour = jsStream.FileLoadInt();
        NewStoreUI.coin2minute = jsStream.FileLoadInt();
        NewStoreUI.coin2sec = jsStream.FileLoadInt();
        NewStoreUI.coin3year = jsStream.FileLoadInt();
        NewStoreUI.coin3month = jsStream.FileLoadInt();
        NewStoreUI.coin3day = jsStream.FileLoadInt();
        NewStoreUI.coin3hour = jsStream.FileLoadInt();
        NewStoreUI.coin3minute = jsStream.FileLoadInt();
        NewStoreUI.coin3sec = jsStream.FileLoadInt();
        //メールコインタイマー
        NewStoreUI.maelyear = jsStream.FileLoadInt();
        NewStoreUI.maelmonth = jsStream.FileLoadInt();
        NewStoreUI.maelday = jsStream.FileLoadInt();
        NewStoreUI.maelhour = jsStream.FileLoadInt();
        NewStoreUI.maelminute = jsStream.FileLoadInt();
        NewStoreUI.maelsec = jsStream.FileLoadInt();
    }
    /// <summary>
    /// Fifteen ints of battle and stage state; EnemyLoad reads them back in the same order.
    /// </summary>
    public void EnemySave()
    {
        jsStream.FileSaveInt(BattleManage.EnemyDeadCount);
        jsStream.FileSaveInt(BattleManage.EnemyType);
        jsStream.FileSaveInt(BattleManage.EnemyHpMax);
        jsStream.FileSaveInt(BattleManage.EnemyHp);
        jsStream.FileSaveInt(BattleManage.EnemyDead);
        jsStream.FileSaveInt(BattleManage.EnemyLevel);
        jsStream.FileSaveInt(BattleManage.JackPotCount);
        jsStream.FileSaveInt(BattleManage.SuperJackPotCount);
        jsStream.FileSaveInt(BattleManage.SuperJackPotNum);
        jsStream.FileSaveInt(BattleManage.OrbNum);
        jsStream.FileSaveInt(BattleManage.state);
        jsStream.FileSaveInt(BattleManage.tunami_state);
        jsStream.FileSaveInt(BattleManage.tunami_cnt);
        jsStream.FileSaveInt(StageManage.jackpot_end);
        jsStream.FileSaveInt(StageManage.tunami_stock);
    }

    /// <summary>
    /// Reads the 15 ints written by EnemySave, in order, back into the static fields of
    /// BattleManage and StageManage.
    /// </summary>
    public void EnemyLoad()
    {
        BattleManage.EnemyDeadCount = jsStream.FileLoadInt();
        BattleManage.EnemyType = jsStream.FileLoadInt();
        BattleManage.EnemyHpMax = jsStream.FileLoadInt();
        BattleManage.EnemyHp = jsStream.FileLoadInt();
        BattleManage.EnemyDead = jsStream.FileLoadInt();
        BattleManage.EnemyLevel = jsStream.FileLoadInt();

        BattleManage.JackPotCount = jsStream.FileLoadInt();
        BattleManage.SuperJackPotCount = jsStream.FileLoadInt();
        BattleManage.SuperJackPotNum = jsStream.FileLoadInt();
        BattleManage.OrbNum = jsStream.FileLoadInt();
        BattleManage.state = jsStream.FileLoadInt();
        BattleManage.tunami_state = jsStream.FileLoadInt();
        BattleManage.tunami_cnt = jsStream.FileLoadInt();
        StageManage.jackpot_end = jsStream.FileLoadInt();
        StageManage.tunami_stock = jsStream.FileLoadInt();
    }

    /// <summary>
    /// Writes the current waiting count, then one type per slot up to GetWaitNumMax, including
    /// empty slots, so the record length depends only on the maximum.
    /// </summary>
    public void WaitPeopleSave()
    {
        // Load reads this count into getint and does not use it to size anything; the slot loop
        // below sets the length.
        jsStream.FileSaveInt(PeopleManage.GetWaitNum());
        int i = 0;

        for (i = 0; i < PeopleManage.GetWaitNumMax(); i++)
        {
            jsStream.FileSaveInt(PeopleManage.GetWaitPeopleType(i));

        }
    }
    /// <summary>
    /// Buffers the waiting types in people_wait_tmp instead of applying them; other code fetches
    /// them through GetWaitPoeple.
    /// </summary>
    public void WaitPeopleLoad()
    {
        getint = jsStream.FileLoadInt();
 
        // Sized by the current maximum; if that maximum differs from the one used at save time,
        // the stream falls out of step.
        people_wait_tmp = new int[PeopleManage.GetWaitNumMax()];

        int i = 0;
        for (i = 0; i < PeopleManage.GetWaitNumMax(); i++)
        {

            people_wait_tmp[i] = jsStream.FileLoadInt();
        }
    }
    /// <summary>
    /// Static access through myObj; valid only after Awake and WaitPeopleLoad, and idx must be
    /// below GetWaitNumMax.
    /// </summary>
    public static int GetWaitPoeple(int idx)
    {
        return myObj.people_wait_tmp[idx];
    }

    /// <summary>
    /// Writes the placed count, then a fixed-size record for every slot up to GetPutNumMax: the
    /// type, four floats (x, y, vec_x, vec_y) and four ints (state, substate, anmtim, tim).
    /// </summary>
    public void PeopleSave()
    {
        jsStream.FileSaveInt(PeopleManage.GetPutNum());
        int i = 0;

        for (i = 0; i < PeopleManage.GetPutNumMax(); i++)
        {
            jsStream.FileSaveInt(PeopleManage.GetPeopleType(i));
            MyPirate pirate = PeopleManage.GetPeopleObject(i);
            // Unity's bool conversion treats a destroyed object the same as null, so both write a
            // zero record.
            if (pirate)
            {
                jsStream.FileSaveFloat(pirate.GetXPos());
                jsStream.FileSaveFloat(pirate.GetYPos());
                jsStream.FileSaveFloat(pirate.vec_x);
                jsStream.FileSaveFloat(pirate.vec_y);
                jsStream.FileSaveInt(pirate.state);
                jsStream.FileSaveInt(pirate.substate);
                jsStream.FileSaveInt(pirate.anmtim);
                jsStream.FileSaveInt(pirate.tim);
            }
            else
            {
                // Zero record keeps every slot the same length, so PeopleLoad can read slots by
                // position without knowing which slots were occupied.
                jsStream.FileSaveFloat(0f);
                jsStream.FileSaveFloat(0f);
                jsStream.FileSaveFloat(0f);
                jsStream.FileSaveFloat(0f);
                jsStream.FileSaveInt(0);
                jsStream.FileSaveInt(0);
                jsStream.FileSaveInt(0);
                jsStream.FileSaveInt(0);
            }
        }
    }

    /// <summary>
    /// Reads every slot's record into the people_* arrays without creating objects; whatever spawns
    /// people later reads them through the static getters below.
    /// </summary>
    public void PeopleLoad()
    {
        // Placed count at save time; only logged, since the slot loop reads all GetPutNumMax
        // records.
        getint = jsStream.FileLoadInt();
        Debug.Log("people num : " + getint);

        // All nine arrays are recreated on each call, which drops any earlier load's data.
        people_tmp = new int[PeopleManage.GetPutNumMax()];

        people_xpos = new float[PeopleManage.GetPutNumMax()];
        people_ypos = new float[PeopleManage.GetPutNumMax()];

        people_xvec = new float[PeopleManage.GetPutNumMax()];
        people_yvec = new float[PeopleManage.GetPutNumMax()];

        people_state = new int[PeopleManage.GetPutNumMax()];
        people_substate = new int[PeopleManage.GetPutNumMax()];
        people_anmtim = new int[PeopleManage.GetPutNumMax()];
        people_tim = new int[PeopleManage.GetPutNumMax()];

        int i = 0;
        // Reads fields in the order PeopleSave wrote them: the type, then x, y, the two vectors,
        // and the four ints.
        for (i = 0; i < PeopleManage.GetPutNumMax(); i++)
        {
            people_tmp[i] = jsStream.FileLoadInt();

            people_xpos[i] = jsStream.FileLoadFloat();
            people_ypos[i] = jsStream.FileLoadFloat();
            people_xvec[i] = jsStream.FileLoadFloat();
            people_yvec[i] = jsStream.FileLoadFloat();
            people_state[i] = jsStream.FileLoadInt();
            people_substate[i] = jsStream.FileLoadInt();
            people_anmtim[i] = jsStream.FileLoadInt();
            people_tim[i] = jsStream.FileLoadInt();
        }
    }

    /// <summary>
    /// Same precondition for this and each getter below: myObj must exist and PeopleLoad must have
    /// run, with idx below GetPutNumMax.
    /// </summary>
    public static int GetPoeple(int idx)
    {
        return myObj.people_tmp[idx];
    }
    public static float GetPeopleXPos(int idx)
    {
        return myObj.people_xpos[idx];
    }
    public static float GetPoepleYPos(int idx)
    {
        return myObj.people_ypos[idx];
    }
    public static float GetPoepleXVec(int idx)
    {
        return myObj.people_xvec[idx];
    }
    public static float GetPoepleYVec(int idx)
    {
        return myObj.people_yvec[idx];
    }

    public static int GetPoepleState(int idx)
    {
        return myObj.people_state[idx];
    }

    public static int GetPoepleSubState(int idx)
    {
        return myObj.people_substate[idx];
    }

    public static int GetPoepleAnmtim(int idx)
    {
        return myObj.people_anmtim[idx];
    }
    public static int GetPoepleTim(int idx)
    {
        return myObj.people_tim[idx];
    }


    //コインシャワーの個数
    public void CoinShowerSave()
    {
        CoinShower[] Shower = null;
        // Gathers the active CoinShower components in the scene at save time; inactive ones are
        // not returned and are not saved.
        Shower = (CoinShower[])UnityEngine.GameObject.FindObjectsOfType(typeof(CoinShower));
        int l = Shower.Length;

        // Count first, then eight ints per shower; CoinShowerLoad loops on this count.
        jsStream.FileSaveInt(l);

        print("now shower  " + l);
        foreach (CoinShower s in Shower)
        {

            // table_type is read back through SetTableType rather than assigned directly; the
            // other seven fields are plain assignments.
            jsStream.FileSaveInt(s.table_type);
            jsStream.FileSaveInt(s.medal_num);
            jsStream.FileSaveInt(s.medal_maketim);
            jsStream.FileSaveInt(s.fever_sndtim);
            jsStream.FileSaveInt(s.medal_sumrate);
            jsStream.FileSaveInt(s.medal_shower);
            jsStream.FileSaveInt(s.medal_ratemax);
            jsStream.FileSaveInt(s.jackpot_flg);
        }

    }
    //コインシャワー
    public void CoinShowerLoad()
    {
        int num = 0;

        // Each iteration creates one shower and consumes exactly eight ints.
        num = jsStream.FileLoadInt();
        Debug.Log("coint shower num : " + num);

        int i = 0;
        for (i = 0; i < num; i++)
        {

            Vector3 pos = new Vector3(0, 0, 0);
            CoinShower prefab = null;
            // Spawned at the origin with no rotation; no transform is saved for showers.
            prefab = (CoinShower)Instantiate(coinshower_prefab, pos, Quaternion.identity);
            // Activated explicitly, so a prefab stored inactive still runs after loading.
            prefab.gameObject.SetActive(true);


            // Goes through the setter so any work tied to changing the table type happens, unlike
            // the direct assignments below.
            prefab.SetTableType(jsStream.FileLoadInt());

            prefab.medal_num = jsStream.FileLoadInt();
            prefab.medal_maketim = jsStream.FileLoadInt();
            prefab.fever_sndtim = jsStream.FileLoadInt();
            prefab.medal_sumrate = jsStream.FileLoadInt();
            prefab.medal_shower = jsStream.FileLoadInt();
            prefab.medal_ratemax = jsStream.FileLoadInt();
            prefab.jackpot_flg = jsStream.FileLoadInt();

        }
    }

    /// <summary>
    /// Six floats per object: world position x, y, z, then Euler angles x, y, z in degrees.
    /// TransformLoad reads them back in this order.
    /// </summary>
    public void TransformSave(Transform t)
    {
        jsStream.FileSaveFloat(t.position.x);
        jsStream.FileSaveFloat(t.position.y);
        jsStream.FileSaveFloat(t.position.z);
        jsStream.FileSaveFloat(t.eulerAngles.x);
        jsStream.FileSaveFloat(t.eulerAngles.y);
        jsStream.FileSaveFloat(t.eulerAngles.z);
    }

    /// <summary>
    /// Six floats: rigidbody position, then the x, y and z of the rotation quaternion; w is not
    /// written, and RigidbodyLoad keeps the body's current w.
    /// </summary>
    public void RigidbodySave(Rigidbody r)
    {
        jsStream.FileSaveFloat(r.position.x);
        jsStream.FileSaveFloat(r.position.y);
        jsStream.FileSaveFloat(r.position.z);
        jsStream.FileSaveFloat(r.rotation.x);
        jsStream.FileSaveFloat(r.rotation.y);
        jsStream.FileSaveFloat(r.rotation.z);
    }

    /// <summary>
    /// Reads six floats in TransformSave's order. A null transform still consumes all six, so a
    /// record whose prefab could not be chosen does not shift the stream.
    /// </summary>
    public void TransformLoad(Transform t)
    {
        if (t == null)
        {
            jsStream.FileLoadFloat();
            jsStream.FileLoadFloat();
            jsStream.FileLoadFloat();
            jsStream.FileLoadFloat();
            jsStream.FileLoadFloat();
            jsStream.FileLoadFloat();

            return;
        }
        // Each axis is written back to the transform on its own, re-reading the position between
        // steps.
        Vector3 pos = t.position;
        pos.x = jsStream.FileLoadFloat();
        t.position = pos;
        pos = t.position;
        pos.y = jsStream.FileLoadFloat();
        t.position = pos;
        pos = t.position;
        pos.z = jsStream.FileLoadFloat();
        t.position = pos;
        // Angles are assigned one axis at a time; because eulerAngles is read back between steps,
        // the later axes see Unity's own angle representation of the rotation set so far.
        Vector3 angles = t.eulerAngles;
        angles.x = jsStream.FileLoadFloat();
        t.eulerAngles = angles;
        angles = t.eulerAngles;
        angles.y = jsStream.FileLoadFloat();
        t.eulerAngles = angles;
        angles = t.eulerAngles;
        angles.z = jsStream.FileLoadFloat();
        t.eulerAngles = angles;
    }
    /// <summary>
    /// Reads the layout written by RigidbodySave; the quaternion's w keeps the body's current value
    /// while x, y and z are replaced. Unlike TransformLoad, it has no null path.
    /// </summary>
    public void RigidbodyLoad(Rigidbody r)
    {

        Vector3 pos = r.position;
        pos.x = jsStream.FileLoadFloat();
        r.position = pos;
        pos = r.position;
        pos.y = jsStream.FileLoadFloat();
        r.position = pos;
        pos = r.position;
        pos.z = jsStream.FileLoadFloat();
        r.position = pos;
        // Assigning components this way does not normalise the quaternion; the values are applied
        // as read.
        Quaternion rot = r.rotation;
        rot.x = jsStream.FileLoadFloat();
        r.rotation = rot;
        rot = r.rotation;
        rot.y = jsStream.FileLoadFloat();
        r.rotation = rot;
        rot = r.rotation;
        rot.z = jsStream.FileLoadFloat();
        r.rotation = rot;
    }

    //メダルプレハブの自動生成
    public void MedalPrefabSave()
    {
        Item_Medal[] medal = null;
        // Collects every active medal; the count written includes kinematic medals, which get only
        // a one-int placeholder record.
        medal = (Item_Medal[])UnityEngine.GameObject.FindObjectsOfType(typeof(Item_Medal));
        int all = medal.Length;
        // The on-screen medal count is updated on each save as a side effect, and it includes
        // kinematic medals.
        StateSystem.dispcoinnum = all;
        jsStream.FileSaveInt(all);

        print("medal  " + all);

        int save_num = 0;

        foreach (Item_Medal m in medal)
        {
            Rigidbody ri = (Rigidbody)m.gameObject.GetComponent(typeof(Rigidbody));
            // A kinematic body is recorded as the single int 1 with no other data; MedalPrefabLoad
            // skips such records without creating a medal.
            if (ri.isKinematic == true)
            {
                jsStream.FileSaveInt(1);
                continue;
            }
            // Flag 0 is followed by type, num, wartype, bigmedalnum and the six transform floats,
            // 11 values in all.
            jsStream.FileSaveInt(0);
            jsStream.FileSaveInt(m.type);
            jsStream.FileSaveInt(m.num);
            jsStream.FileSaveInt(m.wartype);
            jsStream.FileSaveInt(m.bigmedalnum);
            TransformSave(m.transform);
            save_num++;
        }
    }

    /// <summary>
    /// Same layout idea as medals: a count, then per prize either 1 (kinematic, nothing else) or 0
    /// followed by type, val and the transform.
    /// </summary>
    public void PrizePrefabSave()
    {
        Prize_Counter[] prize = null;
        prize = (Prize_Counter[])UnityEngine.GameObject.FindObjectsOfType(typeof(Prize_Counter));
        int all = prize.Length;
        jsStream.FileSaveInt(all);

        print("prize " + all);

        int save_num = 0;
        ;
        foreach (Prize_Counter m in prize)
        {
            Rigidbody ri = (Rigidbody)m.gameObject.GetComponent(typeof(Rigidbody));
            if (ri.isKinematic == true)
            {

                jsStream.FileSaveInt(1);
                continue;
            }
            // The type and val written here choose the prefab on load, for example type 3 and val
            // 0 give prizekey1_prefab.
            jsStream.FileSaveInt(0);
            jsStream.FileSaveInt(m.type);
            jsStream.FileSaveInt(m.val);
            TransformSave(m.transform);
            save_num++;
        }
    }
    /// <summary>
    /// Per active exp item: flag 1 if kinematic, else 0, then the exp int, the rate float and the
    /// transform.
    /// </summary>
    public void ExpPrefabSave()
    {
        Item_Exp[] exp = null;
        exp = (Item_Exp[])UnityEngine.GameObject.FindObjectsOfType(typeof(Item_Exp));
        int all = exp.Length;
        jsStream.FileSaveInt(all);

        print("exp " + all);

        int save_num = 0;
        ;
        foreach (Item_Exp m in exp)
        {
            Rigidbody ri = (Rigidbody)m.gameObject.GetComponent(typeof(Rigidbody));
            if (ri.isKinematic == true)
            {

                jsStream.FileSaveInt(1);
                continue;
            }
            jsStream.FileSaveInt(0);
            // exp selects the prefab on load (10, 20 or 30), while rate is the value restored onto
            // the new item.
            jsStream.FileSaveInt(m.exp);
            jsStream.FileSaveFloat(m.rate);
            TransformSave(m.transform);
            save_num++;
        }
    }
    /// <summary>
    /// Per active pusher item: 1 if kinematic, else 0 and the transform; the item carries no other
    /// saved fields.
    /// </summary>
    public void PusherPrefabSave()
    {
        Item_PusherFullPower[] pusher = null;
        pusher = (Item_PusherFullPower[])UnityEngine.GameObject.FindObjectsOfType(typeof(Item_PusherFullPower));
        int all = pusher.Length;
        jsStream.FileSaveInt(all);

        print("pusher " + all);

        int save_num = 0;
        foreach (Item_PusherFullPower m in pusher)
        {
            Rigidbody ri = (Rigidbody)m.gameObject.GetComponent(typeof(Rigidbody));
            if (ri.isKinematic == true)
            {

                jsStream.FileSaveInt(1);
                continue;
            }

            jsStream.FileSaveInt(0);
            TransformSave(m.transform);
            save_num++;
        }
    }

    /// <summary>
    /// Same layout as the pusher records: a count, then a flag and, for non-kinematic items, the
    /// transform.
    /// </summary>
    public void RapidfirePrefabSave()
    {
        Item_RapidFire[] fire = null;
        fire = (Item_RapidFire[])UnityEngine.GameObject.FindObjectsOfType(typeof(Item_RapidFire));
        int all = fire.Length;
        jsStream.FileSaveInt(all);

        print("fire " + all);

        int save_num = 0;
        ;
        foreach (Item_RapidFire m in fire)
        {
            Rigidbody ri = (Rigidbody)m.gameObject.GetComponent(typeof(Rigidbody));
            if (ri.isKinematic == true)
            {

                jsStream.FileSaveInt(1);
                continue;
            }

            jsStream.FileSaveInt(0);
            TransformSave(m.transform);
            save_num++;
        }
    }
    /// <summary>
    /// Same flag-plus-transform layout, for Item_TargetSlow objects.
    /// </summary>
    public void SlowPrefabSave()
    {
        Item_TargetSlow[] slow = null;
        slow = (Item_TargetSlow[])UnityEngine.GameObject.FindObjectsOfType(typeof(Item_TargetSlow));
        int all = slow.Length;
        jsStream.FileSaveInt(all);

        print("slow " + all);

        int save_num = 0;
        ;
        foreach (Item_TargetSlow m in slow)
        {
            Rigidbody ri = (Rigidbody)m.gameObject.GetComponent(typeof(Rigidbody));
            if (ri.isKinematic == true)
            {

                jsStream.FileSaveInt(1);
                continue;
            }

            jsStream.FileSaveInt(0);
            TransformSave(m.transform);
            save_num++;
        }
    }
    /// <summary>
    /// Orb records have no kinematic flag: the count is followed by one transform per orb, and
    /// OrbLoad reads them the same way.
    /// </summary>
    public void OrbSave()
    {
        Item_Orb[] orb = null;
        orb = (Item_Orb[])UnityEngine.GameObject.FindObjectsOfType(typeof(Item_Orb));
        int all = orb.Length;
        jsStream.FileSaveInt(all);

        print("slow " + all);

        int save_num = 0;
        ;
        foreach (Item_Orb m in orb)
        {

            // Saved whatever their physics state, since no Rigidbody is checked here.
            TransformSave(m.transform);
            save_num++;
        }
    }

    /// <summary>
    /// Rebuilds medals from MedalPrefabSave records. For each kept record, it reads type, num,
    /// wartype and bigmedal, picks a prefab from them, copies the four values onto the new
    /// Item_Medal and then applies the saved transform.
    /// </summary>
    public void MedalPrefabLoad()
    {
        int num = 0;

        num = jsStream.FileLoadInt();
        print("medal num : " + num);

        int i = 0;

        for (i = 0; i < num; i++)
        {
            Vector3 pos = new Vector3(0, 0, 0);
            Transform prefab = null;
            // 1 marks a kinematic medal at save time; no further fields follow it, so the loop
            // moves on.
            getint = jsStream.FileLoadInt();
            if (getint == 1)
            {
                continue;
            }

            int type = 0;
            type = jsStream.FileLoadInt();

            int medal_num = 0;
            medal_num = jsStream.FileLoadInt();

            //wartype
            int wartype = 0;
            wartype = jsStream.FileLoadInt();

            //bigmedal
            int bigmedal = 0;
            bigmedal = jsStream.FileLoadInt();

            // bigmedal decides the prefab before medal_num does: 5 gives tower5 and 10 gives
            // tower10.
            if (bigmedal > 0)
            {
                switch (bigmedal)
                {
                    case 5:
                        prefab = ((Transform)Instantiate(tower5, pos, Quaternion.identity));

                        break;
                    case 10:
                        prefab = ((Transform)Instantiate(tower10, pos, Quaternion.identity));
                        break;
                }
            }
            else
            {
                // Example: bigmedal 0, medal_num 1 and wartype 3 reach mbishopprefab; medal_num 5
                // gives prizem5_prefab regardless of wartype.
                switch (medal_num)
                {
                    case 0:
                    case 1:
                        // medal_num 0 and 1 share this branch, so the prefab comes from wartype 1
                        // to 4 alone.
                        switch (wartype)
                        {
                            case 1:
                                prefab = (Transform)Instantiate(mprefab, pos, Quaternion.identity);

                                break;
                            case 2:
                                prefab = ((Transform)Instantiate(mknightprefab, pos, Quaternion.identity));

                                break;
                            case 3:
                                prefab = ((Transform)Instantiate(mbishopprefab, pos, Quaternion.identity));
                                break;
                            case 4:
                                prefab = ((Transform)Instantiate(mheroprefab, pos, Quaternion.identity));
                                break;
                        }
                        break;
                    case 2:
                        prefab = ((Transform)Instantiate(medalex_prefab, pos, Quaternion.identity));

                        break;
                    case 3:

                        prefab = ((Transform)Instantiate(prizem3_prefab, pos, Quaternion.identity));

                        break;
                    case 5:

                        prefab = ((Transform)Instantiate(prizem5_prefab, pos, Quaternion.identity));

                        break;
                    case 7:

                        prefab = ((Transform)Instantiate(prizem7_prefab, pos, Quaternion.identity));

                        break;
                    // Any medal_num not listed above, such as 4, falls back to the plain medal
                    // prefab.
                    default:
                        prefab = ((Transform)Instantiate(mprefab, pos, Quaternion.identity));
                        break;

                }
            }

            // The saved values are written back onto the new instance, so the prefab's own
            // defaults for these four fields are replaced.
            Item_Medal medal = (Item_Medal)prefab.GetComponent(typeof(Item_Medal));
            medal.type = type;
            medal.num = medal_num;
            medal.wartype = wartype;
            medal.bigmedalnum = bigmedal;


            // The spawn position is the origin; the real position and angles come from the stream
            // here.
            TransformLoad(prefab);



        }


    }
    /// <summary>
    /// Rebuilds prizes from PrizePrefabSave records, choosing the prefab through a two-level switch
    /// on type and val.
    /// </summary>
    public void PrizePrefabLoad()
    {
        int num = 0;

        num = jsStream.FileLoadInt();
        print("prize num : " + num);

        int i = 0;

        for (i = 0; i < num; i++)
        {
            Vector3 pos = new Vector3(0, 0, 0);
            Transform prefab = null;
            getint = jsStream.FileLoadInt();
            if (getint == 1)
            {
                continue;
            }


            int type = 0;
            int val = 0;

            type = jsStream.FileLoadInt();
            val = jsStream.FileLoadInt();

            prefab = null;
            // Example: type 5 and val 2 give prizehammer3_prefab. Any type outside 0 to 6 or val
            // outside 0 to 5 leaves prefab null.
            switch (type)
            {
                case 0:
                    {
                        switch (val)
                        {
                            case 0:
                                prefab = ((Transform)Instantiate(prizebear1_prefab, pos, Quaternion.identity));
                                break;
                            case 1:
                                prefab = ((Transform)Instantiate(prizebear2_prefab, pos, Quaternion.identity));
                                break;
                            case 2:
                                prefab = ((Transform)Instantiate(prizebear3_prefab, pos, Quaternion.identity));
                                break;
                            case 3:
                                prefab = ((Transform)Instantiate(prizebear4_prefab, pos, Quaternion.identity));
                                break;
                            case 4:
                                prefab = ((Transform)Instantiate(prizebear5_prefab, pos, Quaternion.identity));
                                break;
                            case 5:
                                prefab = ((Transform)Instantiate(prizebear6_prefab, pos, Quaternion.identity));
                                break;
                        }
                    }
                    break;
                case 1:
                    {
                        switch (val)
                        {
                            case 0:
                                prefab = ((Transform)Instantiate(prizebrecelet1_prefab, pos, Quaternion.identity));
                                break;
                            case 1:
                                prefab = ((Transform)Instantiate(prizebrecelet2_prefab, pos, Quaternion.identity));
                                break;
                            case 2:
                                prefab = ((Transform)Instantiate(prizebrecelet3_prefab, pos, Quaternion.identity));
                                break;
                            case 3:
                                prefab = ((Transform)Instantiate(prizebrecelet4_prefab, pos, Quaternion.identity));
                                break;
                            case 4:
                                prefab = ((Transform)Instantiate(prizebrecelet5_prefab, pos, Quaternion.identity));
                                break;
                            case 5:
                                prefab = ((Transform)Instantiate(prizebrecelet6_prefab, pos, Quaternion.identity));
                                break;
                        }
                    }
                    break;
                case 2:
                    {
                        switch (val)
                        {
                            case 0:
                                prefab = ((Transform)Instantiate(prizecrown1_prefab, pos, Quaternion.identity));
                                break;
                            case 1:
                                prefab = ((Transform)Instantiate(prizecrown2_prefab, pos, Quaternion.identity));
                                break;
                            case 2:
                                prefab = ((Transform)Instantiate(prizecrown3_prefab, pos, Quaternion.identity));
                                break;
                            case 3:
                                prefab = ((Transform)Instantiate(prizecrown4_prefab, pos, Quaternion.identity));
                                break;
                            case 4:
                                prefab = ((Transform)Instantiate(prizecrown5_prefab, pos, Quaternion.identity));
                                break;
                            case 5:
                                prefab = ((Transform)Instantiate(prizecrown6_prefab, pos, Quaternion.identity));
                                break;
                        }
                    }
                    break;
                case 3:
                    {
                        switch (val)
                        {
                            case 0:
                                prefab = ((Transform)Instantiate(prizekey1_prefab, pos, Quaternion.identity));
                                break;
                            case 1:
                                prefab = ((Transform)Instantiate(prizekey2_prefab, pos, Quaternion.identity));
                                break;
                            case 2:
                                prefab = ((Transform)Instantiate(prizekey3_prefab, pos, Quaternion.identity));
                                break;
                            case 3:
                                prefab = ((Transform)Instantiate(prizekey4_prefab, pos, Quaternion.identity));
                                break;
                            case 4:
                                prefab = ((Transform)Instantiate(prizekey5_prefab, pos, Quaternion.identity));
                                break;
                            case 5:
                                prefab = ((Transform)Instantiate(prizekey6_prefab, pos, Quaternion.identity));
                                break;
                        }
                    }
                    break;
                case 4:
                    {
                        switch (val)
                        {
                            case 0:
                                prefab = ((Transform)Instantiate(prizekabin1_prefab, pos, Quaternion.identity));
                                break;
                            case 1:
                                prefab = ((Transform)Instantiate(prizekabin2_prefab, pos, Quaternion.identity));
                                break;
                            case 2:
                                prefab = ((Transform)Instantiate(prizekabin3_prefab, pos, Quaternion.identity));
                                break;
                            case 3:
                                prefab = ((Transform)Instantiate(prizekabin4_prefab, pos, Quaternion.identity));
                                break;
                            case 4:
                                prefab = ((Transform)Instantiate(prizekabin5_prefab, pos, Quaternion.identity));
                                break;
                            case 5:
                                prefab = ((Transform)Instantiate(prizekabin6_prefab, pos, Quaternion.identity));
                                break;
                        }
                    }
                    break;
                case 5:
                    {
                        switch (val)
                        {
                            case 0:
                                prefab = ((Transform)Instantiate(prizehammer1_prefab, pos, Quaternion.identity));
                                break;
                            case 1:
                                prefab = ((Transform)Instantiate(prizehammer2_prefab, pos, Quaternion.identity));
                                break;
                            case 2:
                                prefab = ((Transform)Instantiate(prizehammer3_prefab, pos, Quaternion.identity));
                                break;
                            case 3:
                                prefab = ((Transform)Instantiate(prizehammer4_prefab, pos, Quaternion.identity));
                                break;
                            case 4:
                                prefab = ((Transform)Instantiate(prizehammer5_prefab, pos, Quaternion.identity));
                                break;
                            case 5:
                                prefab = ((Transform)Instantiate(prizehammer6_prefab, pos, Quaternion.identity));
                                break;
                        }
                    }
                    break;
                case 6:
                    {
                        switch (val)
                        {
                            case 0:
                                prefab = ((Transform)Instantiate(prizewatch1_prefab, pos, Quaternion.identity));
                                break;
                            case 1:
                                prefab = ((Transform)Instantiate(prizewatch2_prefab, pos, Quaternion.identity));
                                break;
                            case 2:
                                prefab = ((Transform)Instantiate(prizewatch3_prefab, pos, Quaternion.identity));
                                break;
                            case 3:
                                prefab = ((Transform)Instantiate(prizewatch4_prefab, pos, Quaternion.identity));
                                break;
                            case 4:
                                prefab = ((Transform)Instantiate(prizewatch5_prefab, pos, Quaternion.identity));
                                break;
                            case 5:
                                prefab = ((Transform)Instantiate(prizewatch6_prefab, pos, Quaternion.identity));
                                break;
                        }
                    }
                    break;
            }
            // With a null prefab nothing is created, but the record's transform is still consumed
            // by TransformLoad below.
            if (prefab != null)
            {
                Prize_Counter prize = (Prize_Counter)prefab.GetComponent(typeof(Prize_Counter));
                prize.type = type;
                prize.val = val;
            }

            // Must be called even when prefab is null, so that the six transform floats are read
            // and the next record starts at the right place.
            TransformLoad(prefab);
        }

    }
    /// <summary>
    /// Rebuilds exp items. The saved exp value only chooses the prefab, while the saved rate is
    /// copied onto the new item.
    /// </summary>
    public void ExpPrefabLoad()
    {
        int num = 0;

        num = jsStream.FileLoadInt();

        int i = 0;

        for (i = 0; i < num; i++)
        {
            Vector3 pos = new Vector3(0, 0, 0);
            Transform prefab = null;
            getint = jsStream.FileLoadInt();
            if (getint == 1)
            {
                continue;
            }
            prefab = null;
            // The exp value written by ExpPrefabSave; for example, 20 selects expm30_prefab.
            getint = jsStream.FileLoadInt();
            switch (getint)
            {
                case 10:
                    prefab = ((Transform)Instantiate(expm15_prefab, pos, Quaternion.identity));

                    break;
                case 20:

                    prefab = ((Transform)Instantiate(expm30_prefab, pos, Quaternion.identity));


                    break;
                case 30:

                    prefab = ((Transform)Instantiate(expm50_prefab, pos, Quaternion.identity));
                    break;


            }
            // The rate is read before the null check, so the stream advances even when the exp
            // value matched no case.
            getfloat = jsStream.FileLoadFloat();
            if (prefab != null)
            {
                Item_Exp item = (Item_Exp)prefab.GetComponent(typeof(Item_Exp));
                item.rate = getfloat;
            }
            // Handles a null prefab by skipping the six floats.
            TransformLoad(prefab);
           

        }

    }
    /// <summary>
    /// One pusher is instantiated for each record flagged 0, and the saved transform is applied.
    /// </summary>
    public void PusherPrefabLoad()
    {
        int num = 0;

        num = jsStream.FileLoadInt();

        int i = 0;

        for (i = 0; i < num; i++)
        {
            Vector3 pos = new Vector3(0, 0, 0);
            Transform prefab = null;
            getint = jsStream.FileLoadInt();
            if (getint == 1)
            {
                continue;
            }

            // Created without an explicit SetActive call, unlike the rapid-fire and orb loaders.
            prefab = ((Transform)Instantiate(pusherprefab, pos, Quaternion.identity));

            TransformLoad(prefab);
        }

    }

    /// <summary>
    /// Same record handling as PusherPrefabLoad, but each instance is also activated.
    /// </summary>
    public void RapidFirePrefabLoad()
    {
        int num = 0;

        num = jsStream.FileLoadInt();

        int i = 0;

        for (i = 0; i < num; i++)
        {
            Vector3 pos = new Vector3(0, 0, 0);
            Transform prefab = null;
            getint = jsStream.FileLoadInt();
            if (getint == 1)
            {
                continue;
            }

            prefab = ((Transform)Instantiate(fireprefab, pos, Quaternion.identity));

            // Activated so an inactive prefab still becomes live after loading.
            prefab.gameObject.SetActive(true);

            TransformLoad(prefab);
        }

    }
    /// <summary>
    /// Same flag-and-transform handling, using slowprefab.
    /// </summary>
    public void SlowPrefabLoad()
    {
        int num = 0;

        num = jsStream.FileLoadInt();

        int i = 0;

        for (i = 0; i < num; i++)
        {
            Vector3 pos = new Vector3(0, 0, 0);
            Transform prefab = null;
            getint = jsStream.FileLoadInt();
            if (getint == 1)
            {
                continue;
            }

            prefab = ((Transform)Instantiate(slowprefab, pos, Quaternion.identity));

            TransformLoad(prefab);
        }

    }
    /// <summary>
    /// Reads the orb count, then one transform per orb, instantiating and activating each.
    /// </summary>
    public void OrbLoad()
    {
        int num = 0;

        num = jsStream.FileLoadInt();

        int i = 0;

        // No flag is read here, matching OrbSave, which writes only transforms.
        for (i = 0; i < num; i++)
        {
            Vector3 pos = new Vector3(0, 0, 0);
            Transform prefab = null;


            prefab = ((Transform)Instantiate(orbprefab, pos, Quaternion.identity));
            prefab.gameObject.SetActive(true);
            TransformLoad(prefab);
        }

    }


    //データの暗号化セキュア

    public void AdSaveSecure()
    {
        // Derives a number from the ad flag plus coin: the constants net to +2743, so removeAds 0
        // and coin 100 give 2843. Int arithmetic wraps silently for very large coin values.
        int cnt = ProjManage.removeAds;
        cnt += 451;
        cnt -= 2328;
        cnt += 965;
        cnt += 11;
        cnt += 33;
        cnt -= 267;
        cnt += 4989;
        cnt -= 1111;
        cnt += StateSystem.coin;


        // Prefixing builds a string such as "P2843" from the example above.
        string md5str = "P" + cnt;

        // Digits are replaced one at a time in this order; 4 is left as is, and a leading minus
        // sign survives.
        md5str = md5str.Replace("0", "i");
        md5str = md5str.Replace("1", "w");
        md5str = md5str.Replace("2", "T");
        md5str = md5str.Replace("3", "m");
        md5str = md5str.Replace("5", "s");
        md5str = md5str.Replace("6", "q");
        // Runs after the 3-to-m step, so original 3s are already letters; the 3s this line
        // produces stay in the result. "P2843" ends up as "PTz4m".
        md5str = md5str.Replace("7", "3");
        md5str = md5str.Replace("8", "z");
        md5str = md5str.Replace("9", "K");


        // Only the digest of the transformed string is stored, as one string in the secure file.
        string enc = Hash.GetMD5(md5str);
        SecureFile.getInstance().FileSaveString(enc);

    }

    /// <summary>
    /// Rebuilds the same transformed string from the current values, then consumes the ad string
    /// from the secure file, so the coin string is next in line for CoinLoadSecure.
    /// </summary>
    public void AdLoadSecure()
    {


        int cnt = ProjManage.removeAds;
        cnt += 451;
        cnt -= 2328;
        cnt += 965;
        cnt += 11;
        cnt += 33;
        cnt -= 267;
        cnt += 4989;
        cnt -= 1111;
        cnt += StateSystem.coin;


        string md5str = "P" + cnt;

        md5str = md5str.Replace("0", "i");
        md5str = md5str.Replace("1", "w");
        md5str = md5str.Replace("2", "T");
        md5str = md5str.Replace("3", "m");
        md5str = md5str.Replace("5", "s");
        md5str = md5str.Replace("6", "q");
        md5str = md5str.Replace("7", "3");
        md5str = md5str.Replace("8", "z");
        md5str = md5str.Replace("9", "K");

        // This read must come first among the secure reads, because AdSaveSecure wrote the first
        // string.
        string dec = SecureFile.getInstance().FileLoadString();



    }
    /////////////////
    public void CoinSaveSecure()
    {

        // Reads the current totals; the hash is made from these values as they are at save time.
        int coin = StateSystem.coin;
        int coin_max = StateSystem.coin_max;
        

        // One string is appended, the second in the secure file.
        string enc = GetCoindHash(coin, coin_max);
        SecureFile.getInstance().FileSaveString(enc);

    }
    /// <summary>
    /// Turns coin and coin_max into a digest. It adds the two values, applies a chain of threshold
    /// steps, multiplies by 3, wraps the number in fixed text and returns Hash.GetMD5 of the
    /// result.
    /// </summary>
    public string GetCoindHash(int coin,int coin_max)
    {
        //////////
        coin += coin_max;
        // The thresholds are checked in sequence on the running value. Example: 50 plus 10 gives
        // 60, so no 215 is added and the value stays 60; times 3 gives 180.
        if (coin != 60) { coin += 215; }
        // Once added, these steps feed the later checks. For example, 700 becomes 915, then 47502,
        // then 48089, then 48086, and times 3 gives 144258.
        if (coin >= 867) { coin += 46587; }
        if (coin >= 4265) { coin += 587; }
        if (coin >= 9875) { coin -= 3; }
        // Multiplication is unchecked by default in C#, so very large sums wrap instead of
        // throwing.
        coin *= 3;
        // The number is placed between two fixed text pieces before hashing, so the digest depends
        // on both the number and the surrounding text.
        string md5str = "COIN_SALT_A" + coin;
        md5str += "COIN_SALT_B";

        string Result = Hash.GetMD5(md5str);

        // The digest is logged on every call.
        Debug.Log(Result);
        return Result;
    }
    /////////////////
    public void CoinLoadSecure()
    {
        // Mirrors CoinSaveSecure's inputs from the values just loaded.
        int coin = StateSystem.coin;
        int coin_max = StateSystem.coin_max;
        
        // Consumes the coin string, the second string, so PrizeLoadSecure reads the third.
        string dec = SecureFile.getInstance().FileLoadString();

    }
    /////////////////
    public void PrizeSaveSecure()
    {
        // Sums the prize counts: for any cell where type is 1 or val is 1, the subtraction and the
        // addition cancel. So cnt is the total over cells with type not 1 and val not 1.
        int cnt = 0;

        int type, val;
        type = 0;
        val = 0;
        cnt = 0;
       
        for (; type < PrizeManage.GetPrizeType(); type++)
        {
            val = 0;
            for (; val < PrizeManage.GetPrizeVal(); val++)
            {
               
                // Example with counts of 2 at (0,0) and 5 at (1,0): the first adds 2, and the
                // second subtracts 5 then adds 5, so cnt is 2.
                if (type == 1 || val == 1)
                {
                    cnt -= PrizeManage.GetPrize(type, val);
                }
                cnt += PrizeManage.GetPrize(type, val);
                
            }
        }

        // The decimal total is followed by a fixed suffix before hashing, and the digest is
        // written as the third secure string.
        string md5str = "" + cnt;
        md5str += "PRIZE_SALT";

        string enc = Hash.GetMD5(md5str);
        SecureFile.getInstance().FileSaveString(enc);

    }
    /// <summary>
    /// Recomputes the same filtered sum from the loaded prize counts, then consumes the third
    /// secure string.
    /// </summary>
    public void PrizeLoadSecure()
    {
        int cnt = 0;
        int type, val;
        type = 0;
        val = 0;
        cnt = 0;
        for (; type < PrizeManage.GetPrizeType(); type++)
        {
            val = 0;
            for (; val < PrizeManage.GetPrizeVal(); val++)
            {
                if (type == 1 || val == 1)
                {
                    cnt -= PrizeManage.GetPrize(type, val);
                }
                cnt += PrizeManage.GetPrize(type, val);
                
                
            }
        }
        // After this read, the stream is at the five enemy strings.
        string dec = SecureFile.getInstance().FileLoadString();

    }
    /////////////////
    public void EnemySaveeSecure()
    {
        // Writes five digests in order: EnemyHp plus EnemyHpMax, EnemyDead, JackPotCount plus
        // SuperJackPotCount, OrbNum, then tunami_stock. Each is hashed with its own fixed text.
        int cnt = BattleManage.EnemyHpMax;
        int hp = BattleManage.EnemyHp;
        ;
        // Example: EnemyHpMax 100 and EnemyHp 40 hash the text for 140 followed by the suffix.
        hp += cnt;

        string md5str = "" + hp;
        md5str += "ENEMY_HP_SALT";
        string enc = Hash.GetMD5(md5str);
        SecureFile.getInstance().FileSaveString(enc);
        int dead = BattleManage.EnemyDead;

        // Here the fixed text comes before the number, unlike the hp string.
        md5str = "ENEMY_DEAD_SALT" + dead;
        enc = Hash.GetMD5(md5str);
        SecureFile.getInstance().FileSaveString(enc);
        int jp = BattleManage.JackPotCount;
        int sjp = BattleManage.SuperJackPotCount;
        cnt = 0;
        // The two jackpot counters are summed, so only their total affects this digest.
        jp += sjp;

        md5str = "JACKPOT_SALT" + jp;
        enc = Hash.GetMD5(md5str);
        SecureFile.getInstance().FileSaveString(enc);
        int orb = BattleManage.OrbNum;

        // The fourth enemy string covers the orb count.
        md5str = "ORB_SALT" + orb;
        enc = Hash.GetMD5(md5str);
        SecureFile.getInstance().FileSaveString(enc);
        int stock = StageManage.tunami_stock;


        // The fifth and last string in the secure file.
        md5str = "STOCK_SALT" + stock;
        enc = Hash.GetMD5(md5str);
        SecureFile.getInstance().FileSaveString(enc);

    }
    /// <summary>
    /// Recomputes the same inputs as EnemySaveeSecure from the loaded values and consumes the five
    /// enemy strings in save order, leaving the secure file at its end.
    /// </summary>
    public void EnemyLoadSecure()
    {

        int cnt = BattleManage.EnemyHpMax;
        int hp = BattleManage.EnemyHp;
        hp += cnt;
        string enc;
        enc = null;

        // Each FileLoadString call advances by one string, so the five reads here must pair
        // one-to-one with the five writes in EnemySaveeSecure.
        enc = SecureFile.getInstance().FileLoadString();
        int dead = BattleManage.EnemyDead;
        enc = SecureFile.getInstance().FileLoadString();
        int jp = BattleManage.JackPotCount;
        int sjp = BattleManage.SuperJackPotCount;
        cnt = 0;
        jp += sjp;

        enc = SecureFile.getInstance().FileLoadString();
        int orb = BattleManage.OrbNum;


        enc = SecureFile.getInstance().FileLoadString();
        int stock = StageManage.tunami_stock;


        // The last secure read; Load then calls FileLoadClose.
        enc = SecureFile.getInstance().FileLoadString();
    }


    /// <summary>
    /// Reads three timestamps, sp1 to sp3, each as year, month, day, hour and minute, for 15 ints.
    /// Load calls it right after more_minute and before shop_info.
    /// </summary>
    public void ShopTimeStampLoad()
    {
        StateSystem.shop_sp1_year = jsStream.FileLoadInt();
        StateSystem.shop_sp1_month = jsStream.FileLoadInt();
        StateSystem.shop_sp1_day = jsStream.FileLoadInt();
        StateSystem.shop_sp1_hour = jsStream.FileLoadInt();
        StateSystem.shop_sp1_minute = jsStream.FileLoadInt();
        StateSystem.shop_sp2_year = jsStream.FileLoadInt();
        StateSystem.shop_sp2_month = jsStream.FileLoadInt();
        StateSystem.shop_sp2_day = jsStream.FileLoadInt();
        StateSystem.shop_sp2_hour = jsStream.FileLoadInt();
        StateSystem.shop_sp2_minute = jsStream.FileLoadInt();
        StateSystem.shop_sp3_year = jsStream.FileLoadInt();
        StateSystem.shop_sp3_month = jsStream.FileLoadInt();
        StateSystem.shop_sp3_day = jsStream.FileLoadInt();
        StateSystem.shop_sp3_hour = jsStream.FileLoadInt();
        StateSystem.shop_sp3_minute = jsStream.FileLoadInt();
    }

    /// <summary>
    /// Writes the same 15 ints in the same order; Save calls it at the point matching
    /// ShopTimeStampLoad's call in Load.
    /// </summary>
    public void ShopTimeStampSave()
    {
        jsStream.FileSaveInt(StateSystem.shop_sp1_year);
        jsStream.FileSaveInt(StateSystem.shop_sp1_month);
        jsStream.FileSaveInt(StateSystem.shop_sp1_day);
        jsStream.FileSaveInt(StateSystem.shop_sp1_hour);
        jsStream.FileSaveInt(StateSystem.shop_sp1_minute);
        jsStream.FileSaveInt(StateSystem.shop_sp2_year);
        jsStream.FileSaveInt(StateSystem.shop_sp2_month);
        jsStream.FileSaveInt(StateSystem.shop_sp2_day);
        jsStream.FileSaveInt(StateSystem.shop_sp2_hour);
        jsStream.FileSaveInt(StateSystem.shop_sp2_minute);
        jsStream.FileSaveInt(StateSystem.shop_sp3_year);
        jsStream.FileSaveInt(StateSystem.shop_sp3_month);
        jsStream.FileSaveInt(StateSystem.shop_sp3_day);
        jsStream.FileSaveInt(StateSystem.shop_sp3_hour);
        jsStream.FileSaveInt(StateSystem.shop_sp3_minute);
    }
}
