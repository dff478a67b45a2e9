// Moving prizes, the prize collection and the maelstrom, through player/; the set
// effects in-process. Screen points (640x960, origin bottom-left) follow the 320x480 layout the scripts
// draw in, doubled: the maelstrom button (1,164 64x64), the prize button (right edge, 157 down), the back
// button (top right), the sell button (centred, 3/4 down); in the collection window each type's row comes
// to the middle of the screen when scrolled 0.6 units (18 px of drag), its pieces on a line 10 px below
// the middle, 105.6 px apart from x 56, its badge band 70-166 px above.
using System.Text.RegularExpressions;
using Xunit;

public class PrizeJobs
{
    const string Maelstrom = "tap 66 568\n", PrizeButton = "tap 548 582\n", Back = "tap 560 928\n", Sell = "tap 320 208\n";
    const string Field = "tap 400 560\n";

    static string Times(string lines, int n) { return string.Concat(Enumerable.Repeat(lines, n)); }

    /// <summary>Medals into the pocket in one streak: every fourth queues a drop.</summary>
    static string Pocket(int n) { return Times("hit GetMedal gold\nframes 1\n", n); }

    /// <summary>The prize pieces (not the items) a `scene` line lists, as "prizeTV(Clone)".</summary>
    static List<string> Pieces(string objects) { return Regex.Matches(objects, @"prize\d\d\(Clone\)").Select(m => m.Value).ToList(); }

    static int Prizes(string show, int type) { return int.Parse(Regex.Match(show, @"prizes (.*)$").Groups[1].Value.Split(',')[type]); }

    static int Coins(string show) { return int.Parse(Regex.Match(show, @"^coins (\d+)").Groups[1].Value); }

    [Fact]
    public void ADroppedPrizeIsShotDownAndCountedInThePocketAndLostOffTheSide()
    {
        // The maelstrom frees the starting pieces and the dropped items, each counting toward the twelve
        // after which the pocket drops a prize; look for the first one, then play to it again and shoot it.
        var drops = new List<string> { "scene\n" + Maelstrom };
        for (int i = 0; i < 14; i++) drops.Add(Pocket(4) + "frames 150\nscene\n");
        using var look = new PlayerRun();
        look.Game(string.Concat(drops));
        var scenes = look.Lines("objects: ");
        int at = Enumerable.Range(1, scenes.Count - 1).First(i => Pieces(scenes[i]).Except(Pieces(scenes[i - 1])).Any());
        string prize = Pieces(scenes[at]).Except(Pieces(scenes[at - 1])).Single(), start = Pieces(scenes[0]).Single();
        int type = prize[5] - '0';

        using var p = new PlayerRun();
        p.Game(string.Concat(drops.Take(at + 1)) + Times("hit " + prize + " gold\nhit GetMedal gold\nframes 1\n", 3)
            + "frames 2\nshow\nhit GetMedal " + prize + "\nframes 1\nshow\nscene\nhit LostMedal " + start + "\nframes 1\nshow\nscene\n");
        var after = p.Output.Substring(p.Output.LastIndexOf("objects: "));
        var sounds = p.Output.Substring(p.Output.IndexOf("sound coin_prizehit")).Split('\n').Where(l => l.StartsWith("sound prize") || l.StartsWith("sound coin_prizehit"));
        Assert.Equal(new[] { "sound coin_prizehit", "sound coin_prizehit", "sound prize_hitfall", "sound prize_get" }, sounds);
        var shows = p.Lines("coins ");
        Assert.Equal(new[] { 0, 1, 1 }, shows.Skip(shows.Count - 3).Select(s => Prizes(s, type)));
        Assert.Contains("pop09_prizeget(Clone)", p.Lines("objects: ")[^2]);
        Assert.Contains("pop02_miss(Clone)", after);
        Assert.DoesNotContain(start, after);
    }

    [Fact]
    public void TheCollectionWindowSellsASelectedPieceAndGivesTheInputBack()
    {
        using var look = new PlayerRun();
        look.Game("scene\n");
        string piece = Pieces(look.Lines("objects: ")[0]).Single();
        int type = piece[5] - '0', val = piece[6] - '0';

        using var p = new PlayerRun();
        p.Game("hit GetMedal " + piece + "\nframes 1\n" + PrizeButton + "frames 20\nscene\n" + Field
            + "drag 320 400 320 " + (400 + 18 * type) + "\nframes 300\n"
            + "tap " + (56 + 105.6 * val) + " 470\nshow\n" + Sell + "show\ntap 280 598\n" + Back + "frames 15\nscene\n" + Field + "show\n");
        var objects = p.Lines("objects: ");
        Assert.Contains("PrizeCollectWindow", objects[0]);
        Assert.Contains("PrizeCamera", objects[0]);
        Assert.DoesNotContain("PrizeCollectWindow", objects[1]);
        Assert.DoesNotContain("PrizeCamera", objects[1]);
        var shows = p.Lines("coins ");
        Assert.Equal(1, Prizes(shows[0], type));
        Assert.Equal(0, Prizes(shows[1], type));
        Assert.Equal(PrizeManage.prize_price[type], Coins(shows[1]) - Coins(shows[0]));
        // Open: the field tap shoots nothing; the piece, the sale, the badge and the back button sound.
        var open = p.Output.Substring(p.Output.IndexOf("objects: "));
        var sounds = open.Split('\n').Where(l => l.StartsWith("sound ")).ToList();
        Assert.Equal(new[] { "sound menu_call", "sound register", "sound menu_call", "sound menu_out", "sound coin_shoot" },
            sounds.Where(s => s == "sound menu_call" || s == "sound register" || s == "sound menu_out" || s == "sound coin_shoot"));
        Assert.Contains("sound button_main", p.Output);
    }

    [Fact]
    public void TheMaelstromRunsThirtySecondsWithItsParticlesAndResumes()
    {
        using var p = new PlayerRun();
        // The tap comes on a frame with no physics step (one frame in six at 60 frames a second).
        p.Game("show\nframes 5\n" + Maelstrom + "frames 60\nshow\nscene\nframes 600\nquit\n");
        var shows = p.Lines("coins ");
        Assert.Contains("vacuum 1 state 1", shows[0]);
        Assert.Contains("vacuum 0 state 3", shows[1]);
        Assert.Contains("pop04_vacuum(Clone)", p.Lines("objects: ")[0]);
        Assert.Contains("cyclone_particle(Clone)", p.Lines("objects: ")[0]);
        Assert.Contains("sound vacum_st", p.Output);
        Assert.Contains("sound vacum_ab", p.Output);

        // The countdown comes back where it was saved, and ends with the button hidden and the particles gone.
        p.Game("show\nframes 1000\nshow\nframes 300\nshow\nscene\n");
        shows = p.Lines("coins ");
        Assert.Equal(new[] { "vacuum 0 state 3", "vacuum 0 state 3", "vacuum 0 state 0" }, shows.Select(s => Regex.Match(s, @"vacuum \d state \d").Value));
        Assert.DoesNotContain("cyclone_particle", p.Lines("objects: ")[0]);
    }
}

[Collection("statics")]
public class PrizeRules
{
    static float Effect(int type)
    {
        switch (type)
        {
            case 0: return PrizeManage.GetCreateGiftNum();
            case 1: return PrizeManage.GetRapidFireSec();
            case 2: return PrizeManage.GetWallTime();
            case 3: return PrizeManage.GetMedalBonus();
            case 4: return PrizeManage.GetSideOK();
            case 5: return PrizeManage.GetLifeDamage();
            default: return PrizeManage.GetMedalRecoveryTime();
        }
    }

    // A set level is the smallest count of a type's six pieces, up to 3; selling a piece that breaks a
    // set leaves the effect of the sets left.
    [Theory]
    [InlineData(0, 1, 4f, 3f)]
    [InlineData(1, 3, 7f, 5f)]
    [InlineData(2, 1, 1.25f, 1f)]
    [InlineData(3, 2, 2f, 1f)]
    [InlineData(4, 3, 2f, 1f)]
    [InlineData(5, 1, 1f, 0f)]
    [InlineData(6, 1, 25f, 30f)]
    public void SellingAPieceOfASetLeavesTheEffectOfTheSetsLeft(int type, int sets, float effect, float afterSale)
    {
        for (int v = 0; v < 6; v++) PrizeManage.SetPrize(type, v, sets + v % 2);
        PrizeManage.SetPrizeEffectAll();
        try
        {
            Assert.Equal(effect, Effect(type));
            int coins = Score.score;
            PrizeManage.SellPrize(type, 0);
            Assert.Equal(afterSale, Effect(type));
            Assert.Equal(coins + PrizeManage.prize_price[type], Score.score);
        }
        finally
        {
            PrizeManage.ItemAllReset();
            PrizeManage.SetPrizeEffectAll();
        }
    }
}
