// Shooting, the pocket and the side, pocket items, exp and level up, the coin
// multiplier, through player/; and the rules they rest on, in-process.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PlayJobs
{
    const string Field = "tap 320 480\nframes 1\n";

    /// <summary>A saved game (new, then quit) whose table also holds the given items, as FileManager
    /// loads them: the save ends with the pusher, rapid fire, gift and orb lists, empty in a new game.</summary>
    static void SaveWithItems(PlayerRun p, int coins, params string[] items)
    {
        p.Game("quit\n");
        var b = File.ReadAllBytes(p.SavePath);
        Assert.All(b.Skip(b.Length - 16), x => Assert.Equal(0, x));
        BitConverter.GetBytes(coins).CopyTo(b, 108);
        var tail = new List<byte>();
        foreach (var kind in new[] { "Item_PusherFullPower", "Item_RapidFire", "Item_TargetSlow", "Item_Orb" })
        {
            tail.AddRange(BitConverter.GetBytes(items.Contains(kind) ? 1 : 0));
            if (!items.Contains(kind)) continue;
            if (kind != "Item_Orb") tail.AddRange(BitConverter.GetBytes(0));
            foreach (var f in new[] { 0f, 1f, 2f, 0f, 0f, 0f }) tail.AddRange(BitConverter.GetBytes(f));
        }
        File.WriteAllBytes(p.SavePath, b.Take(b.Length - 16).Concat(tail).ToArray());
    }

    static int Coins(string show) { return int.Parse(Regex.Match(show, @"^coins (\d+)").Groups[1].Value); }

    static int Count(string objects, string name)
    {
        var m = Regex.Match(objects, "(?:: |, )" + Regex.Escape(name) + @"(?: x(\d+))?(?:,|$)");
        return !m.Success ? 0 : m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 1;
    }

    /// <summary>The pocket's rewards on the table: exp medals and bonus medals.</summary>
    static int Rewards(string objects)
    {
        return Regex.Matches(objects, @"(Item_Exp\d\d|prizem\d)\(Clone\)").Sum(m => Count(objects, m.Value));
    }

    [Fact]
    public void ShootingSpendsACoinPerSlotAndRapidFireShootsFree()
    {
        using var p = new PlayerRun();
        // Seven taps on the field and one above it: five slots shoot; 3.5 s later one reloads.
        p.Game("frames 70\n" + string.Concat(Enumerable.Repeat(Field, 7)) + "tap 320 900\nframes 1\nshow\nscene\nframes 210\n" + Field + "show\n");
        Assert.Equal(6, p.Lines("sound coin_shoot").Count);
        Assert.Equal(new[] { 55, 54 }, p.Lines("coins ").Select(Coins));
        var scene = p.Lines("objects: ")[0];
        Assert.Equal(64 + 5, Count(scene, "gold"));
        Assert.Equal(0, Count(scene, "TapHere"));

        // No coins: no shot. The rapid fire item charges for 1 s, then shots are free, with the bolt, until it runs out.
        using var q = new PlayerRun();
        SaveWithItems(q, 0, "Item_RapidFire");
        q.Game(Field + "show\nhit GetMedal Item_RapidFire\nframes 61\nshow\n" + Field + Field + "show\nscene\nframes 200\n" + Field + "show\n");
        Assert.Single(q.Lines("sound coin_shoot"));
        Assert.Equal(2, q.Lines("sound pol_shot").Count);
        var coins = q.Lines("coins ").Select(Coins).ToArray();
        Assert.Equal(0, coins[0]);
        Assert.Equal(new[] { coins[1], coins[1] - 1 }, coins.Skip(2));
        Assert.Equal(2, Count(q.Lines("objects: ")[0], "LightningEffect(Clone)"));
    }

    [Fact]
    public void ThePocketPaysByKindStreaksDropRewardsAndTheSideCountsLost()
    {
        using var p = new PlayerRun();
        p.Game("frames 200\nshow\nhit GetMedal gold\nshow\nhit GetMedal tower\nshow\nhit GetMedal prizem3\nshow\nframes 1\nscene\nhit GetMedal gold\nframes 2\nscene\n"
            + "hit LostMedal gold\nframes 1\nscene\nquit\n");
        var coins = p.Lines("coins ").Select(Coins).ToArray();
        Assert.Equal(new[] { 1, 50, 1 }, coins.Zip(coins.Skip(1), (a, b) => b - a));
        Assert.Equal(new[] { "sound coin_get", "sound coin_get", "sound medal_bonus", "sound coin_get" },
            p.Lines("sound ").Where(s => s.Contains("coin_get") || s.Contains("medal_bonus")));
        var scenes = p.Lines("objects: ");
        // the bonus medal's shower, a pillar each, the third of the streak's popup; the fourth drops a reward
        foreach (var o in new[] { "pop00_bonusmedal(Clone)", "CoinShower(Clone)", "getpop3(Clone)" }) Assert.Equal(1, Count(scenes[0], o));
        Assert.Equal(3, Count(scenes[0], "hashira(Clone)"));
        Assert.Equal(1, Count(scenes[1], "getpop4(Clone)"));
        Assert.Equal(Rewards(scenes[0]) + 1, Rewards(scenes[1]));
        Assert.Equal(1, Count(scenes[2], "pop02_miss(Clone)"));
        Assert.Equal(1, p.SaveInt(212));
    }

    [Fact]
    public void PocketItemsDoWhatTheySayAndOffTheSideMiss()
    {
        using var p = new PlayerRun();
        SaveWithItems(p, 30, "Item_PusherFullPower", "Item_RapidFire", "Item_TargetSlow", "Item_Orb");
        p.Game("scene\nhit GetMedal Item_PusherFullPower\nhit GetMedal Item_TargetSlow\nhit GetMedal Item_Orb\nhit LostMedal Item_RapidFire\nframes 1\nshow\nscene\n"
            + "frames 600\nscene\nframes 600\nscene\n");
        Assert.Matches(@"^coins 33 .* orbs 1 ", p.Lines("coins ")[0]);
        foreach (var s in new[] { "power_of_the_earth", "gift_of_coin", "orb_get" }) Assert.Contains("sound " + s, p.Lines("sound "));
        var scenes = p.Lines("objects: ").Skip(1).ToList();
        foreach (var o in new[] { "Wall", "pop05_wall(Clone)", "pop10_gift(Clone)", "pop02_miss(Clone)" }) Assert.Equal(1, Count(scenes[0], o));
        Assert.Equal(0, Count(scenes[0], "ChargeRapidTime(Clone)"));
        // three gifts drop, one per 2.5 s; the wall sinks after its 16 s
        Assert.Equal(Rewards(p.Lines("objects: ")[0]) + 3, Rewards(scenes[1]));
        Assert.Equal(0, Count(scenes[2], "Wall"));
    }

    [Fact]
    public void ExpFillsLevelsUpWithItsBannerAndGrantsEachLevelsBonusASecondLater()
    {
        using var p = new PlayerRun();
        p.Game("hit GetMedal Item_Exp10\nframes 30\nshow\nscene\nframes 60\nscene\nhit GetMedal Item_Exp20\nframes 100\nshow\nscene\n");
        var shows = p.Lines("coins ");
        Assert.Matches(" level 2 exp 0/20 ", shows[0]);
        Assert.Matches(" level 3 exp 2/30 ", shows[1]);
        Assert.Equal(2, p.Lines("sound levelup").Count);
        var scenes = p.Lines("objects: ");
        Assert.Equal(1, Count(scenes[0], "pop03_levelup(Clone)"));
        Assert.Equal(0, Count(scenes[0], "pop10_gift(Clone)"));
        // level 2: gifts; level 3: the wall
        Assert.Equal(1, Count(scenes[1], "pop10_gift(Clone)"));
        Assert.Contains("sound bonus_prize_get", p.Output);
        Assert.Equal(1, Count(scenes[2], "Wall"));
        Assert.Equal(1, Count(scenes[2], "pop05_wall(Clone)"));
    }

    [Fact]
    public void TheMultiplierPaysDoubleOrTripleBlinksSurvivesAResumeAndEndsByItself()
    {
        using var p = new PlayerRun();
        p.Game("quit\n");
        var b = File.ReadAllBytes(p.SavePath);
        foreach (var (at, v) in new[] { (160, 3), (164, 1) }) BitConverter.GetBytes(v).CopyTo(b, at);
        File.WriteAllBytes(p.SavePath, b);
        // x3 for 300 s from here; the badge is off for its first 0.8 s, then blinks
        p.Game("frames 27\nshow\nframes 30\nshow\nhit GetMedal gold\nshow\nquit\n");
        var shows = p.Lines("coins ");
        Assert.Matches(" multi x3 vacuum ", shows[0]);
        Assert.Matches(" multi x3 badge ", shows[1]);
        Assert.Equal(3, Coins(shows[2]) - Coins(shows[1]));
        Assert.Equal(new[] { 3, 1 }, new[] { p.SaveInt(160), p.SaveInt(164) });

        // resumed with 2 s left: it runs out by itself
        b = File.ReadAllBytes(p.SavePath);
        Assert.InRange(BitConverter.ToSingle(b, 168), 0.9f, 1.1f);
        BitConverter.GetBytes(298f).CopyTo(b, 168);
        File.WriteAllBytes(p.SavePath, b);
        p.Game("show\nframes 180\nshow\nhit GetMedal gold\nshow\n");
        shows = p.Lines("coins ");
        Assert.Matches(" multi x3 ", shows[0]);
        Assert.Matches(" multi x1 ", shows[1]);
        Assert.Equal(1, Coins(shows[2]) - Coins(shows[1]));
    }
}

[Collection("statics")]
public class PlayRules
{
    /// <summary>The game scene in this process, as the title starts it, on a new game.</summary>
    static void InGame()
    {
        var dir = Path.Combine(Path.GetTempPath(), "medal-rules-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        Scenes.Register();
        Engine.Start("TestModel");
        for (int i = 0; i < 70; i++) Engine.Frame();
    }

    /// <summary>A clone of the prefab, in the pocket past PrizeGetter's line (or short of it), its GetItem called.</summary>
    static int Pocket(Transform prefab, float z = -4f)
    {
        int before = Score.GetScore();
        var o = (Transform)Object.Instantiate(prefab, new Vector3(0, -3, z), Quaternion.identity);
        Engine.Frame();
        o.SendMessage("GetItem");
        return Score.GetScore() - before;
    }

    [Theory]
    [InlineData("medal_porn", 1)]
    [InlineData("medal_knight", 2)]
    [InlineData("medal_bishop", 3)]
    [InlineData("medal_hero", 5)]
    [InlineData("tower10", 100)]
    public void APocketedMedalPaysByKind(string medal, int coins)
    {
        InGame();
        Assert.Equal(coins, Pocket(Scenes.Medal(medal).transform));
    }

    // A bomb pays 55 past the line, nothing short of it (nor does any item); off the side it shows its regret.
    [Theory]
    [InlineData("Item_Bomb", -4f, 55)]
    [InlineData("Item_Bomb", 0f, 0)]
    [InlineData("Item_Orb", -1.9f, 0)]
    public void ItemsCountOnlyPastThePrizeLine(string item, float z, int coins)
    {
        InGame();
        int orbs = BattleManage.OrbNum;
        Assert.Equal(coins, Pocket(Scenes.Item(item), z));
        Assert.Equal(orbs, BattleManage.OrbNum);
        Scenes.Item(item).SendMessage("LostItem");
        Engine.Frame();
        Assert.Equal(item == "Item_Bomb", GameObject.Find("Regrettably(Clone)") != null);
    }

    // exp + level x rate, then +30 % with three medal-bonus sets or +15 % with one or two
    [Theory]
    [InlineData("Item_Exp10", 1, 0, 10)]
    [InlineData("Item_Exp10", 20, 3, 26)]
    [InlineData("Item_Exp20", 1, 1, 24)]
    public void AnExpMedalGivesItsExpGrownByLevelAndMedalBonus(string item, int level, int bonus, int exp)
    {
        InGame();
        Exp.level = level;
        PrizeManage.medal_bonus = bonus;
        float before = Exp.exp_next;
        try { Pocket(Scenes.Item(item)); }
        finally { PrizeManage.SetPrizeEffectAll(); }
        Assert.Equal(exp, Exp.exp_next - before);
    }

    [Fact]
    public void FiveLevelsAtOnceGrantTheirBonusesInTurnASecondLater()
    {
        InGame();
        Exp.ExpCount(10 + 20 + 30 + 40 + 50);
        for (int i = 0; i < 100; i++) Engine.Frame();
        Assert.Equal(6, Exp.GetLevel());
        Assert.Null(GameObject.Find("pop10_gift(Clone)"));
        for (int i = 0; i < 60; i++) Engine.Frame();
        // level 2 gifts, 3 the wall, 4 rapid fire, 5 a tsunami, 6 the coin cap +3
        foreach (var pop in new[] { "pop10_gift", "pop05_wall", "pop06_rapidfire", "pop07_tsunami", "pop11_coinmax" })
            Assert.NotNull(GameObject.Find(pop + "(Clone)"));
        Assert.Equal(63, StateSystem.coin_max);
    }

    [Fact]
    public void ExpPooledInFeverIsReleasedWhenNoFeverRuns()
    {
        InGame();
        float before = Exp.exp_next;
        Exp.SetPool();
        Exp.ExpCount(7);
        Assert.Equal(before, Exp.exp_next);
        Engine.Frame();
        Assert.Equal(before + 7, Exp.exp_next);
    }
}
