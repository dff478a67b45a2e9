// Battle, fever, tsunami and towers, through player/; and the rules they rest on, in-process.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BattleJobs
{
    // The battle values in the save, as FileManager.EnemySave writes them in a row.
    const int Type = 1, HpMax = 2, Hp = 3, JackPot = 6, SuperJackPot = 7, Orbs = 9, Stock = 14;

    /// <summary>Rewrites battle values in the save; the row is found by its HP max, HP and level.</summary>
    static void Battle(PlayerRun p, int hpmax, int hp, int level, params (int at, int value)[] set)
    {
        var b = File.ReadAllBytes(p.SavePath);
        int i = 0;
        while (BitConverter.ToInt32(b, i) != hpmax || BitConverter.ToInt32(b, i + 4) != hp || BitConverter.ToInt32(b, i + 12) != level) i += 4;
        i -= 4 * HpMax;
        foreach (var (at, value) in set) BitConverter.GetBytes(value).CopyTo(b, i + 4 * at);
        File.WriteAllBytes(p.SavePath, b);
    }

    static int Count(string objects, string name)
    {
        var m = Regex.Match(objects, "(?:^objects:|,) " + Regex.Escape(name) + "(?: x(\\d+))?(?:,|$)");
        return !m.Success ? 0 : m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 1;
    }

    static void InOrder(PlayerRun p, params string[] lines)
    {
        var all = p.Output.Split('\n').Select(l => l.TrimEnd()).ToList();
        int at = 0;
        foreach (var l in lines)
        {
            at = all.FindIndex(at, x => x.StartsWith(l));
            Assert.True(at >= 0, "missing, or out of order: " + l);
        }
    }

    [Fact]
    public void CrewBeatTheGodsJackpotsFeverAndTheNextLevel()
    {
        using var p = new PlayerRun();
        // Twelve crew medals: at most ten crew at once, each jumps, hits and falls off.
        p.Game("frames 60\n" + string.Concat(Enumerable.Repeat("hit GetMedal gold\n", 12)) + string.Concat(Enumerable.Repeat("frames 10\nscene\n", 30)) + "show\nquit\n");
        Assert.Equal(10, p.Lines("objects: ").Max(o => Count(o, "crew_soldier(Clone)")));
        Assert.Equal(0, Count(p.Lines("objects: ").Last(), "crew_soldier(Clone)"));
        Assert.Equal(12, p.Lines("sound btl_soldier_attack").Count);
        Assert.Equal(12, p.Lines("sound kaizoku_fall").Count);
        Assert.Contains("enemy 0 lv 1 hp 204/216 orbs 0", p.Lines("coins ")[0]);

        // The last god (Zeus) at 1 HP with two orbs: its weak model shows; one hit wins, the jackpot
        // showers, the fever's wave runs, an orb comes and counts, the god revives, the next level
        // with its first god's stage-start sound.
        Battle(p, 216, 204, 1, (Type, 4), (HpMax, 660), (Hp, 1), (JackPot, 49), (Orbs, 2));
        p.Game("frames 30\nscene\nhit GetMedal gold\nframes 600\nscene\nframes 600\nhit GetMedal Item_Orb\nframes 1200\nscene\nshow\nquit\n");
        var scenes = p.Lines("objects: ");
        Assert.Equal(1, Count(scenes[0], "zeus_model03(Clone)"));
        Assert.Equal(0, Count(scenes[0], "zeus_model01(Clone)"));
        Assert.Equal((1, 0), (Count(scenes[1], "battlemap03"), Count(scenes[1], "ship00_model")));
        Assert.Equal((1, 1, 1), (Count(scenes[2], "battlemap01"), Count(scenes[2], "ship00_model"), Count(scenes[2], "enemy_hades(Clone)")));
        InOrder(p, "sound btl_attack_end", "sound btl_zeus_end", "Tapjoy event: EnemyCount", "sound btl_youwin_call", "sound fever_bgm",
            "jack pot 10", "sound curtain_close", "sound tunami_1", "jackpot end", "tunami end : 1", "sound orb_get",
            "sound btl_god_revival", "Tapjoy event: EnemyLoop 2", "sound stage_start_hades", "sound btl_battle_call", "coins ");
        Assert.Contains("enemy 0 lv 2 hp 302/302 orbs 3", p.Lines("coins ")[0]);

        // Three orbs and the last god again: the super jackpot, then the orbs (and prizes) reset.
        Battle(p, 302, 302, 2, (Type, 4), (Hp, 1), (SuperJackPot, 49));
        p.Game("hit GetMedal gold\nframes 2400\nshow\n");
        InOrder(p, "sound btl_attack_end", "sound btl_youwin_call", "Tapjoy event: JackpodCount 1", "jack pot 10", "Your prize has been reset.",
            "Tapjoy event: EnemyLoop 3", "coins ");
        Assert.Contains("enemy 0 lv 3 hp 403/403 orbs 0", p.Lines("coins ")[0]);
    }

    [Fact]
    public void TsunamiFromStockThenFeverWaveWithEnemyTower()
    {
        using var p = new PlayerRun();
        p.Game(ShopJobs.Shot + "frames 30\nquit\n");
        var rest = p.Lines("Origin:").Single();
        Battle(p, 216, 216, 1, (Hp, 1), (Stock, 1));
        p.Game("frames 30\nscene\nframes 600\nscene\n" + ShopJobs.Shot + "hit GetMedal gold\nframes 1200\nscene\n" + ShopJobs.Shot);
        var scenes = p.Lines("objects: ");
        Assert.Equal(1, Count(scenes[0], "Tunami(Clone)"));
        Assert.Equal(0, Count(scenes[1], "Tunami(Clone)"));
        Assert.Equal(Count(scenes[0], "gold") + 10, Count(scenes[1], "gold"));
        Assert.Equal(Count(scenes[1], "tower") + 1, Count(scenes[2], "tower"));
        // The shower's ten and the shot's medal in, the one hit into the pocket out.
        Assert.Equal(Count(scenes[1], "gold") + 10 + 1 - 1, Count(scenes[2], "gold"));
        // The camera is back at its resting pose: the same field tap shoots along the same ray.
        Assert.Equal(new[] { rest, rest }, p.Lines("Origin:"));
        InOrder(p, "sound power_of_sea", "sound tunami_1", "sound tunami_2", "coin shower : 5",
            "sound btl_youwin_call", "fever end", "sound tunami_1", "sound tunami_2", "coin shower : 5", "tunami end : 1", "next push");
        // The last fever wave ends once, and each finished shower takes its number display with it.
        Assert.Single(p.Lines("enmy tunami"));
        Assert.Equal(0, Count(scenes[2], "JackpotNumber(Clone)"));
    }
}

[Collection("statics")]
public class BattleRules
{
    /// <summary>A battle scene of its own: the god on its spot, its HP set as given.</summary>
    static BattleEnemy God(int hpmax, int hp)
    {
        StateSystem.save_flg = 0;
        BattleManage.state = 0;
        BattleManage.EnemyLevel = 1;
        MedalSound.snd = null;
        Engine.RegisterScene("battle-rules", () =>
        {
            Scenes.Add<MedalSound>(Scenes.Obj("MedalSound"));
            Scenes.Obj("enemy_ship_locater");
            for (int i = 1; i <= 3; i++) Scenes.Obj("battlemap0" + i);
            var model = Scenes.Prefab("model", p => p.AddComponent<Animator>());
            var god = Scenes.Prefab("god", p => Scenes.Add<BattleEnemy>(p).enemy_mdl = new[] { model, model, model });
            var b = Scenes.Obj("BattleManage");
            Scenes.Add<BattleBack>(b);
            Scenes.Add<BattleManage>(b).enemy_prefab = new[] { god.GetComponent<BattleEnemy>() };
        });
        Engine.Start("battle-rules");
        Engine.Frame();
        Engine.Frame();
        var e = GameObject.Find("enemy_ship_locater").GetComponentInChildren<BattleEnemy>();
        e.SetHpMax(hpmax);
        e.SetHp(hp);
        return e;
    }

    // The sound tells what this hit does: knock-out, crossing 70 % or 20 %, or a plain hit.
    [Theory]
    [InlineData(100, 1, "btl_attack_end")]
    [InlineData(100, 2, "btl_soldier_attack")]
    [InlineData(100, 71, "btl_attack_critical")]
    public void PirateHitSoundsWhatThatHitDoes(int hpmax, int hp, string sound)
    {
        var god = God(hpmax, hp);
        var pirate = new GameObject("pirate");
        pirate.AddComponent<Animator>();
        var p = pirate.AddComponent<MyPirate>();
        p.SetType(1, 0);
        var heard = new List<string>();
        Action<AudioSource> hear = s => { if (s.name == "btl_attack_end" || s.name.StartsWith("btl_attack_crit") || s.name == "btl_soldier_attack") heard.Add(s.name); };
        AudioSource.OnPlay += hear;
        try { p.Attack(); }
        finally { AudioSource.OnPlay -= hear; }
        Assert.Equal(new[] { sound }, heard);
        Assert.Equal(hp - 1, god.GetHp());
    }

    [Fact]
    public void EveryTowerShakeShakesForItsFullTime()
    {
        Engine.RegisterScene("shake-rules", () =>
        {
            Scenes.Obj("Main Camera").AddComponent<Camera>();
            Scenes.Add<TowerShake>(Scenes.Obj("TowerShake"));
        });
        Engine.Start("shake-rules");
        Engine.Frame();
        var cam = GameObject.Find("Main Camera").transform;
        float rest = cam.position.x;
        int Shaken()
        {
            TowerShake.Req(0.5f);
            int n = 0;
            for (int i = 0; i < 60; i++) { Engine.Frame(); if (cam.position.x != rest) n++; }
            return n;
        }
        int first = Shaken();
        Assert.InRange(first, 29, 31);
        Assert.Equal(first, Shaken());
    }
}
