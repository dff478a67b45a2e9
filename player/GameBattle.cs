// The game scene's battle: the ships and locators, the gods, the crew, the tsunami, coin showers, the
// enemy coin towers and the camera shake.
using UnityEngine;

public static partial class Scenes
{
    static readonly string[] gods = { "hades", "apolon", "medousa", "dragon", "zeus" };
    static readonly string[] crew = { "crew_soldier", "crew_knight", "crew_bishop", "crew_captain" };

    static void GameBattle()
    {
        // The battle stage above the table: our ship with its captain and the surf, the crew's
        // landing spot, the god's spot, the three backgrounds and the sea the knocked-off crew fall in.
        var cam = Obj("Battle_Camera", null, new Vector3(0, 30, -10));
        cam.AddComponent<Camera>();
        var all = Obj("BattleAll", null, new Vector3(0, 24, 8));
        var ship = Obj("self_ship_locater", all, new Vector3(-3, 0, 0));
        var model = Obj("ship00_model", ship);
        Obj("Captein_locater", model, new Vector3(0, 1, 0));
        Obj("nami_kiwa", ship, new Vector3(0, -1, 0));
        Obj("Attack_locator", all, new Vector3(0, 0.5f, 0));
        Obj("enemy_ship_locater", all, new Vector3(3, 0, 0));
        for (int i = 1; i <= 3; i++) Obj("battlemap0" + i, all, new Vector3(0, 0, 2));
        var sea = Obj("suimen", all, new Vector3(0, -6, 0));
        sea.tag = "suimen";
        var water = sea.AddComponent<BoxCollider>();
        water.size = new Vector3(20, 1, 10);
        water.isTrigger = true;

        var stage = Add<StageManage>(Obj("StageManage"));
        stage.tunami_prefab = TunamiPrefab();
        stage.medal = Medal("medal_porn").transform;
        stage.coinshower_pre = CoinShowerPrefab();

        // The enemy towers rise on the table's back rows: x + 0..5, z + 1..4 from here.
        var tower = Add<CoinTower>(Obj("CoinTower", null, new Vector3(-2.5f, 0.3f, 1)));
        tower.tower5 = Medal("tower5").gameObject;
        tower.tower10 = Medal("tower10").gameObject;
        Add<TowerShake>(Obj("TowerShake"));

        var people = Add<PeopleManage>(Obj("PeopleManage"));
        people.people_prefab = new GameObject[crew.Length];
        for (int i = 0; i < crew.Length; i++)
            people.people_prefab[i] = Asset(crew[i], p => p.AddComponent<Animator>());

        // BattleManage finds its BattleBack on its own object in Awake.
        var battle = Obj("BattleManage");
        Add<BattleBack>(battle);
        Add<BattlePopup>(battle);
        Add<BattleFrame>(battle);
        var manage = Add<BattleManage>(battle);
        manage.enemy_prefab = new BattleEnemy[gods.Length];
        for (int i = 0; i < gods.Length; i++) manage.enemy_prefab[i] = GodPrefab(gods[i]);
        manage.orb_prefab = Item("Item_Orb");
    }

    /// <summary>A god: BattleEnemy with its three models (full, hurt below 70 %, weak below 20 % HP), each with an Animator.</summary>
    static BattleEnemy GodPrefab(string name)
    {
        var models = new GameObject[3];
        for (int i = 0; i < 3; i++) models[i] = Asset(name + "_model0" + (i + 1), p => p.AddComponent<Animator>());
        return Asset("enemy_" + name, p => Add<BattleEnemy>(p).enemy_mdl = models).GetComponent<BattleEnemy>();
    }

    /// <summary>The tsunami: the wave (tsunami_01 with its Animation) and its front (tsunami_01/tunami2).</summary>
    static Tunami TunamiPrefab()
    {
        var medal = Medal("medal_porn").transform;
        return Asset("Tunami", p =>
        {
            Add<Tunami>(p).medal = medal;
            var wave = Obj("tsunami_01", p);
            Add<Animation>(wave);
            Obj("tunami2", wave);
        }).GetComponent<Tunami>();
    }

    /// <summary>The coin shower prefab (jackpots, tsunami), shared by StageManage and FileManager.</summary>
    public static CoinShower CoinShowerPrefab()
    {
        Item_Medal porn = Medal("medal_porn"), knight = Medal("medal_knight"), bishop = Medal("medal_bishop"), hero = Medal("medal_hero");
        Item_Medal tower5 = Medal("tower5"), tower10 = Medal("tower10");
        var number = Asset("JackpotNumber", p => Add<NumberTex>(p)).GetComponent<NumberTex>();
        return Asset("CoinShower", p =>
        {
            var s = Add<CoinShower>(p);
            s.medal_porn = porn;
            s.medal_knight = knight;
            s.medal_bishop = bishop;
            s.medal_hero = hero;
            s.medal_tower5 = tower5;
            s.medal_tower10 = tower10;
            s.jackpot_num = number;
        }).GetComponent<CoinShower>();
    }
}
