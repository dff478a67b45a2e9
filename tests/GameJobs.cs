// New game and resume, save, coin refill, through player/; and the refill rule, in-process.
using System.Text.RegularExpressions;
using Xunit;

public class GameJobs
{
    /// <summary>The table's objects (medals, towers, prize pieces, items) in a `scene` line, sorted.</summary>
    static List<string> Table(string objects)
    {
        return objects.Substring("objects: ".Length).Split(", ")
            .Where(o => Regex.IsMatch(o, @"^(gold|tower|prize\d\d|prizem\d|Item_\w+)\b")).OrderBy(o => o).ToList();
    }

    static string Hud(string show) { return Regex.Replace(show, @" regen \d+", ""); }

    [Fact]
    public void NewGameSetsTheBoardAndAResumeBringsBackWhatWasPlayed()
    {
        using var p = new PlayerRun();
        p.Game("frames 200\nshow\nscene\n");
        Assert.StartsWith("coins 60 bought 0 max 60", p.Lines("coins ")[0]);
        var board = p.Lines("objects: ")[0];
        foreach (var o in new[] { "gold x64", "tower", "Item_Exp10(Clone)", "Item_Exp20(Clone)", "prizem5(Clone)", "prizem3(Clone) x2" })
            Assert.Contains(", " + o + ",", board);
        var prize = Regex.Match(board, @"prize\d\d\(Clone\)").Value;

        // Shoot one, pocket a gold medal and the prize piece: coins, exp, a crew member and a prize change.
        p.Game("frames 200\ntap 320 480\nframes 5\nhit GetMedal gold\nhit GetMedal " + prize + "\nframes 60\nshow\nscene\nquit\n");
        var played = p.Lines("coins ")[0];
        Assert.Matches(@"^coins 60 .* exp 2/10 .* prizes (0,)*1", played);
        var table = Table(p.Lines("objects: ")[0]);

        p.Game("show\nscene\n");
        Assert.Equal(Hud(played), Hud(p.Lines("coins ")[0]));
        Assert.Equal(table, Table(p.Lines("objects: ")[0]));
        Assert.Contains("load success", p.Output);
    }

    [Fact]
    public void SavesEveryMinuteOnPauseAndOnBackWhichQuits()
    {
        using var p = new PlayerRun();
        p.Game("frames 3500\nshow\nframes 200\nshow\npause\nresume\nshow\nkey Escape\nframes 5\nshow\n");
        // Each save prints its coin shower count; the shows split the run into its stages.
        var saves = string.Join("\n", p.Output.Split('\n').Select(l => l.StartsWith("coins ") ? "|" : l.StartsWith("now shower") ? "s" : ""))
            .Replace("\n", "").Split('|').Select(s => s.Length).ToArray();
        Assert.Equal(new[] { 0, 1, 1, 2 }, saves);
        Assert.Contains("quit", p.Lines("quit"));
        Assert.True(File.Exists(p.SavePath));
    }

    static void StampHoursAgo(PlayerRun p, int hours, int coin)
    {
        var b = File.ReadAllBytes(p.SavePath);
        var t = DateTime.Now.AddHours(-hours);
        BitConverter.GetBytes(coin).CopyTo(b, 108);
        foreach (var (at, v) in new[] { (172, t.Year), (176, t.DayOfYear), (180, t.Hour), (184, t.Minute) }) BitConverter.GetBytes(v).CopyTo(b, at);
        File.WriteAllBytes(p.SavePath, b);
    }

    [Fact]
    public void AwayTwoHoursRefillsFifteenThenOneComesPerRecoveryTime()
    {
        using var p = new PlayerRun();
        p.Game("quit\n");
        StampHoursAgo(p, 2, 40);
        p.Game("show\nframes 60\nshow\nframes 900\nshow\nframes 960\nshow\n");
        Assert.Contains("background coin : 15", p.Output);
        var shows = p.Lines("coins ").Select(s => Regex.Match(s, @"^coins (\d+) .*hud (\d+) regen (\d+)").Groups).ToList();
        Assert.Equal(new[] { "55 55", "56 56", "56 56", "57 57" }, shows.Select(g => g[1] + " " + g[2]));
        Assert.Equal(new[] { 30, 16, 30 }, shows.Skip(1).Select(g => int.Parse(g[3].Value)));
    }
}

[Collection("statics")]
public class GameRules
{
    // Two hours away: one coin per 8 minutes, 5 with a set of the boots (type 6), 3 with three sets;
    // never past the cap, and coins already above it stay.
    [Theory]
    [InlineData(0, 30, 45)]
    [InlineData(1, 30, 54)]
    [InlineData(3, 10, 50)]
    [InlineData(3, 55, 60)]
    [InlineData(0, 70, 70)]
    public void AwayRefillFollowsTheBootsSetsUpToTheCap(int sets, int coins, int after)
    {
        var t = DateTime.Now.AddHours(-2);
        StateSystem.year = t.Year; StateSystem.day_of_year = t.DayOfYear; StateSystem.hour = t.Hour; StateSystem.minute = t.Minute;
        StateSystem.coin_max = 60;
        Score.score = coins;
        for (int v = 0; v < 6; v++) PrizeManage.SetPrize(6, v, sets);
        try
        {
            StateSystem.AddBackGroundCoin();
            Assert.Equal(after, Score.GetScore());
        }
        finally { for (int v = 0; v < 6; v++) PrizeManage.SetPrize(6, v, 0); }
    }
}
