// The game scene's core: cameras, the table (pusher, pocket, side zones, walls), medals, items, prize
// pieces, the HUD and the save.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The table: the field runs x -4..4, z -2 (front edge, PrizeGetter's line) to 10 (the pusher's back),
    // its top at y 0. The pocket lies under the front edge, the side zones off both sides.
    static readonly Vector3 pocketAt = new Vector3(0, -3, -4);

    static void GameCore()
    {
        // The camera looks at the field from the player's side, at the resting pose that Tunami and
        // TowerShake bring it back to; shots go through it.
        var camGo = Obj("Main Camera", null, new Vector3(0, 6.54f, -8.7f));
        camGo.tag = "MainCamera";
        camGo.transform.rotation = Quaternion.Euler(19, 0, 0);
        var cam = camGo.AddComponent<Camera>();

        Add<ProjManage>(Obj("ProjManage"));
        var common = Add<CommonObject>(Obj("CommonObject"));
        common.cam = cam;
        SetPrizeFields(common, new[] { "Met", "Brecelet", "Armor", "Shield", "Sword", "Hammer", "Leg" }, "{0}{1}prefab", 1);

        // Input first: ShootMedal reads this frame's touches in its own Update.
        Add<TouchManager>(Obj("TouchManager"));
        Add<ButtonClick>(Obj("ButtonClick"));

        var score = Add<Score>(Obj("Score"));
        score.welcome = Asset("welcome", p => Add<PopUp_ZoomIn>(p).uv = new Rect(0, 0, 256, 64)).transform;
        score.pop_up = new PopUp_FastImpact[11];
        for (int i = 0; i < 11; i++)
            score.pop_up[i] = Asset(i < 10 ? "get_num" + i : "get_coin", p => Add<PopUp_FastImpact>(p).uv = new Rect(0, 0, 32, 32))
                .GetComponent<PopUp_FastImpact>();
        Add<Exp>(Obj("Exp"));
        GameUITree();
        Add<MedalGetMulti>(Obj("MedalGetMulti"));
        Add<PlayTime>(Obj("PlayTime"));

        Table();
        Shooter(cam);

        var arrange = Add<ArrangeMedal>(Obj("ArrangeMedal", null, new Vector3(-3.5f, 0.2f, -1)));
        arrange.prefab = Medal("medal_porn").transform;
        arrange.bigmedal = Medal("tower5").transform;
        var once = Add<OnceBonus>(Obj("OnceBonus"));
        once.exp1 = Item("Item_Exp10");
        once.exp2 = Item("Item_Exp20");
        once.medal1 = Medal("prizem5").transform;
        once.medal2 = Medal("prizem3").transform;

        var pop = Add<PopUpManage>(Obj("PopUpManage"));
        pop.Regrettably_pop = Asset("Regrettably", p => Add<Regrettably>(p)).GetComponent<Regrettably>();
        pop.BackBtn_prefab = Asset("BackBtn", p => Add<BackBtn>(p)).GetComponent<BackBtn>();
        var pop2 = Add<PopUpManage2>(Obj("PopUpManage2"));
        pop2.popup_tbl = new[]
        {
            Popup<PopUp_ZoomIn>("pop00_bonusmedal"), Popup<PopUp_ZoomIn>("pop01_bonusexp"), Popup<PopUp_Vibration>("pop02_miss"),
            Popup<PopUp_ZoomIn>("pop03_levelup"), Popup<PopUp_SlideIn>("pop04_vacuum"), Popup<PopUp_PowerOf>("pop05_wall"),
            Popup<PopUp_PowerOf>("pop06_rapidfire"), Popup<PopUp_PowerOf>("pop07_tsunami"), Popup<PopUp_ZoomIN_PRIZEBONUS>("pop08_prizeset"),
            Popup<PopUp_FastImpact>("pop09_prizeget"), Popup<PopUp_SlideIn>("pop10_gift"), Popup<PopUp_Vibration>("pop11_coinmax"),
            Popup<PopUp_SlideIn>("pop12_lvbonus"),
        };

        var eff = Add<EffectMain>(Obj("EffectMain"));
        eff.stareffect = Effect("eff_star").GetComponent<ParticleEmitter>();
        eff.generic = Effect("eff_generic").GetComponent<ParticleEmitter>();
        eff.line = Effect("eff_line").GetComponent<ParticleEmitter>();
        eff.hit_tgt_1 = Effect("eff_hit1").transform;
        eff.hit_tgt_2 = Effect("eff_hit2").transform;
        eff.hit_tgt_3 = Effect("eff_hit3").transform;
        eff.hit_wall = Effect("eff_hitwall").transform;
        eff.hashira = Effect("hashira").transform;
        eff.hashira2 = Effect("hashira2").transform;
        eff.hashira3 = Effect("hashira3").transform;
        eff.hashira4 = Effect("hashira4").transform;
        eff.atk = Asset("eff_atk", p => p.AddComponent<ParticleSystem>());
        eff.splash = Asset("eff_splash", p => p.AddComponent<ParticleSystem>());

        // The HUD's coin count, the refill countdown and its clock, the pocket's marks.
        var coins = Obj("ScoreTex");
        Add<NumberTex>(coins);
        Add<ScoreTexScript>(coins);
        Add<ScoreRegen>(Obj("ScoreRegen"));
        Add<TimTexScript>(Obj("TimTex"));
        Add<GetArea>(Obj("GetArea"));
        var laser = Add<LaserGuid>(Obj("LaserGuid", null, new Vector3(0, 4, 0)));
        laser.laser = Obj("laser", laser.gameObject).transform;
    }

    /// <summary>The pusher, the pocket, the side zones and the pusher-power walls.</summary>
    static void Table()
    {
        var pusher = Obj("Pusher", null, new Vector3(0, 0.5f, 8));
        pusher.AddComponent<Rigidbody>().isKinematic = true;
        pusher.AddComponent<BoxCollider>().size = new Vector3(8, 1, 2);
        Add<MovePusher>(pusher).max_z = 9;

        var pocket = Obj("GetMedal", null, pocketAt);
        var pc = pocket.AddComponent<BoxCollider>();
        pc.size = new Vector3(8, 1, 2);
        pc.isTrigger = true;
        var get = Add<GetMedal>(pocket);
        get.popup = new Transform[5];
        for (int i = 0; i < 5; i++) get.popup[i] = Popup<PopUp_FastImpact_NoDelete>("getpop" + i);
        string[] items = { "Item_Exp10", "Item_Exp20", "Item_Exp30", "prizem3", "prizem5", "prizem7", "Item_PusherFullPower", "Item_RapidFire", "Item_TargetSlow" };
        for (int i = 0; i < items.Length; i++)
            typeof(GetMedal).GetField("item" + (i + 1)).SetValue(get, items[i].StartsWith("prizem") ? Medal(items[i]).transform : Item(items[i]));
        SetPrizeFields(get, new[] { "1", "2", "3", "4", "5", "6", "7" }, "prize{0}{1}", 1);
        get.tower5 = Medal("tower5").transform;
        get.tower10 = Medal("tower10").transform;

        foreach (var x in new[] { -6f, 6f })
        {
            var side = Obj("LostMedal", null, new Vector3(x, -3, 4));
            var sc = side.AddComponent<BoxCollider>();
            sc.size = new Vector3(2, 1, 14);
            sc.isTrigger = true;
            Add<LostMedal>(side);
        }

        // The pusher-power walls stand along the field's sides; Wall sinks them and sleeps until called.
        var wall = Add<Wall>(Obj("Wall"));
        wall.wall1 = Obj("wall_l", wall.gameObject, new Vector3(-4.2f, 1, 4)).transform;
        wall.wall2 = Obj("wall_r", wall.gameObject, new Vector3(4.2f, 1, 4)).transform;
        foreach (var w in new[] { wall.wall1, wall.wall2 }) w.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.2f, 2, 14);
    }

    /// <summary>ShootMedal: a tap's ray goes through the tap box over the field, then on to the back wall, a
    /// side wall or the field's floor, where the medal is thrown to from 6 units before. The box and walls
    /// reach past the field's sides and back, where rays aimed at the prize lanes come down to them.</summary>
    static void Shooter(Camera cam)
    {
        var go = Obj("ShootMedal");
        var box = Obj("tap_box", go, new Vector3(0, 3, 5.5f));
        box.AddComponent<BoxCollider>().size = new Vector3(13, 0.1f, 15);
        var walls = new Collider[4];
        Vector3[] at = { new Vector3(0, 3, 13), new Vector3(-6.5f, 3, 5.5f), new Vector3(6.5f, 3, 5.5f), new Vector3(0, -0.05f, 5.5f) };
        Vector3[] size = { new Vector3(13, 6, 0.1f), new Vector3(0.1f, 6, 15), new Vector3(0.1f, 6, 15), new Vector3(13, 0.1f, 15) };
        for (int i = 0; i < 4; i++)
        {
            var bc = Obj("shot_wall" + (i + 1), go, at[i]).AddComponent<BoxCollider>();
            bc.size = size[i];
            walls[i] = bc;
        }
        var tapHere = Obj("TapHere", null, new Vector3(0, 2, 2));
        tapHere.AddComponent<MeshRenderer>();
        Add<TapHere>(tapHere);

        var shoot = Add<ShootMedal>(go);
        shoot.shotcamera = cam;
        shoot.shot_medal = Medal("medal_porn");
        shoot.lightning_eff = Asset("LightningEffect", p => Add<LightningEffect>(p)).GetComponent<LightningEffect>();
        shoot.eff = Effect("eff_shot").transform;
        shoot.eff_ex = Effect("eff_shot_ex").transform;
        shoot.shot = HitWall("shot", "medal_porn");
        shoot.shot_ex = HitWall("shot_ex", "medal_hero");
        shoot.box = box.GetComponent<BoxCollider>();
        shoot.tap_area = tapHere.transform;
        shoot.wall1 = walls[0]; shoot.wall2 = walls[1]; shoot.wall3 = walls[2]; shoot.wall4 = walls[3];
        shoot.derayRapid = Asset("ChargeRapidTime", p => Add<ChargeRapidTime>(p)).GetComponent<ChargeRapidTime>();
    }

    /// <summary>The /GameUI/Canvas tree GameUI looks up: the top bar with the jackpot crown, the exp bar.</summary>
    static void GameUITree()
    {
        var root = Obj("GameUI");
        var canvas = UI("Canvas", root, typeof(Canvas));
        var top = UI("ui10_gametop", canvas, typeof(Animator));
        var crown = UI("crown", top, typeof(Image), typeof(Animator));
        UI("Text", crown, typeof(Text));
        var exp = UI("ui11_exp", canvas, typeof(Image));
        UI("gauge", exp, typeof(Image));
        UI("Text", exp, typeof(Text));
        UI("icon", exp, typeof(Image));
        var ui = Add<GameUI>(root);
        ui.lvupsprite = new Sprite[5];
        for (int i = 0; i < 5; i++) ui.lvupsprite[i] = new Sprite();
    }

    static void SetPrizeFields(Component c, string[] kinds, string format, int first)
    {
        for (int type = 0; type < kinds.Length; type++)
            for (int val = 0; val < 6; val++)
                c.GetType().GetField(string.Format(format, kinds[type], val + first)).SetValue(c, PrizePiece(type, val));
    }

    static Transform Popup<T>(string name) where T : Component
    {
        return Asset(name, p =>
        {
            var c = Add<T>(p);
            var uv = typeof(T).GetField("uv");
            if (uv != null) uv.SetValue(c, new Rect(0, 0, 256, 64));
        }).transform;
    }

    /// <summary>A particle effect that removes itself when it has played.</summary>
    static GameObject Effect(string name)
    {
        return Asset(name, p =>
        {
            p.AddComponent<ParticleSystem>();
            p.AddComponent<ParticleEmitter>();
            Add<DestroyTimer>(p).count_sec = 1;
        });
    }

    static HitWallMedal HitWall(string name, string medal)
    {
        return Asset(name, p => Add<HitWallMedal>(p).medal = Medal(medal).transform).GetComponent<HitWallMedal>();
    }

    /// <summary>StateSystem with FileManager and JSStream: created last, its Awake loads the save.</summary>
    static void GameState()
    {
        var go = Obj("StateSystem");
        var js = Add<JSStream>(go);
        var fm = Add<FileManager>(go);
        fm.jsStream = js;
        fm.mprefab = Medal("medal_porn").transform;
        fm.mknightprefab = Medal("medal_knight").transform;
        fm.mbishopprefab = Medal("medal_bishop").transform;
        fm.mheroprefab = Medal("medal_hero").transform;
        fm.tower5 = Medal("tower5").transform;
        fm.tower10 = Medal("tower10").transform;
        fm.medalex_prefab = Medal("medal_ex").transform;
        fm.prizem3_prefab = Medal("prizem3").transform;
        fm.prizem5_prefab = Medal("prizem5").transform;
        fm.prizem7_prefab = Medal("prizem7").transform;
        fm.coinshower_prefab = CoinShowerPrefab();
        SetPrizeFields(fm, new[] { "bear", "brecelet", "crown", "key", "kabin", "hammer", "watch" }, "prize{0}{1}_prefab", 1);
        fm.expm15_prefab = Item("Item_Exp10");
        fm.expm30_prefab = Item("Item_Exp20");
        fm.expm50_prefab = Item("Item_Exp30");
        fm.pusherprefab = Item("Item_PusherFullPower");
        fm.fireprefab = Item("Item_RapidFire");
        fm.slowprefab = Item("Item_TargetSlow");
        fm.orbprefab = Item("Item_Orb");
        Add<StateSystem>(go);
    }

    // kind: type (Score's bonus or tower count), num (3/5/7 bonus medals), wartype (1 gold .. 4 rainbow), tower size
    static readonly (string name, int type, int num, int wartype, int big)[] medals =
    {
        ("medal_porn", 0, 0, 1, 0), ("medal_knight", 0, 0, 2, 0), ("medal_bishop", 0, 0, 3, 0), ("medal_hero", 0, 0, 4, 0),
        ("tower5", 1, 0, 1, 5), ("tower10", 2, 0, 1, 10), ("medal_ex", 0, 2, 1, 0),
        ("prizem3", 1, 3, 0, 0), ("prizem5", 2, 5, 0, 0), ("prizem7", 3, 7, 0, 0),
    };

    /// <summary>A medal prefab: "medal_porn" (gold), "medal_knight", "medal_bishop", "medal_hero", "tower5", "tower10",
    /// "medal_ex", and the bonus medals "prizem3", "prizem5", "prizem7" (they drop from the pocket's rewards).</summary>
    public static Item_Medal Medal(string name)
    {
        var k = Array.Find(medals, m => m.name == name);
        if (k.name == null) throw new ArgumentException("no medal " + name);
        return Asset(name, p =>
        {
            p.AddComponent<Rigidbody>();
            var m = Add<Item_Medal>(p);
            m.type = k.type; m.num = k.num; m.wartype = k.wartype; m.bigmedalnum = k.big;
            if (k.big > 0) p.AddComponent<MeshCollider>();
            else p.AddComponent<CapsuleCollider>().height = 0.2f;
            var common = Add<Item_common>(p);
            common.medal = Asset(name + "_model", q => q.AddComponent<MeshRenderer>());
            common.rotx = 90;
            if (k.num >= 3) Mover(p, 3);
        }).GetComponent<Item_Medal>();
    }

    /// <summary>What lets a reward ride the side lanes: PrizeMover with SideMoveTarget.</summary>
    static void Mover(GameObject p, int life)
    {
        Add<SideMoveTarget>(p);
        Add<PrizeMover>(p).life = life;
    }

    /// <summary>A prize piece: type 0-6 (bear, bracelet, crown, key, kabin, hammer, watch), value 0-5.</summary>
    public static Transform PrizePiece(int type, int val)
    {
        return Asset("prize" + type + val, p =>
        {
            p.AddComponent<Rigidbody>();
            p.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.8f);
            var c = Add<Prize_Counter>(p);
            c.type = type;
            c.val = val;
            Mover(p, 3);
        }).transform;
    }

    /// <summary>An item prefab: "Item_Bomb", "Item_Exp10", "Item_Exp20", "Item_Exp30", "Item_Orb",
    /// "Item_PusherFullPower", "Item_RapidFire", "Item_TargetSlow".</summary>
    public static Transform Item(string name)
    {
        return Asset(name, p =>
        {
            p.AddComponent<Rigidbody>();
            p.AddComponent<SphereCollider>();
            switch (name)
            {
                case "Item_Bomb": Add<Item_Bomb>(p); break;
                case "Item_Exp10": case "Item_Exp20": case "Item_Exp30":
                    {
                        var e = Add<Item_Exp>(p);
                        e.type = name[8] - '0';
                        e.exp = e.type * 10;
                        e.rate = 0.5f * e.type;
                        break;
                    }
                case "Item_Orb": Add<Item_Orb>(p); break;
                case "Item_PusherFullPower": Add<Item_PusherFullPower>(p); break;
                case "Item_RapidFire": Add<Item_RapidFire>(p); break;
                case "Item_TargetSlow": Add<Item_TargetSlow>(p); break;
                default: throw new ArgumentException("no item " + name);
            }
            if (name != "Item_Orb") Mover(p, 1);
        }).transform;
    }
}
