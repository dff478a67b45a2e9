// The logo and title scenes, through player/.
using Xunit;

public class TitleJobs
{
    [Fact]
    public void SplashFadesThenOpensTheTitle()
    {
        using var p = new PlayerRun();
        p.Run("frames 60\nscene\nframes 70\nscene\n");
        Assert.Equal(new[] { "scene logo", "scene title" }, p.Lines("scene "));
        // Each "scene" command yields one "objects: " line, so index 0 is the logo snapshot and
        // index 1 the title snapshot.
        var objects = p.Lines("objects: ");
        Assert.StartsWith("objects: Logo,", objects[0]);
        Assert.Contains("TitleUI", objects[1]);
        Assert.DoesNotContain("Logo", objects[1]);
    }

    [Fact]
    public void StartLoadsTheGameAndBackQuitsTheTitle()
    {
        using var p = new PlayerRun();
        // The touch click must play the start sound and load TestModel within two frames.
        p.Title("click /TitleUI/Canvas/ui00_title/touch\nframes 2\n");
        Assert.Contains("sound touch_to_start", p.Output);
        Assert.Contains("scene TestModel", p.Output);

        // A second run on the same PlayerRun; Back on the title quits, and no later snapshot may
        // still contain TitleUI.
        p.Title("key Escape\nframes 5\nscene\n");
        Assert.Contains("quit", p.Lines("quit"));
        Assert.DoesNotContain("TitleUI", p.Output);
    }

    /// <summary>
    /// Each row gives a locale, the help clone expected for it, and one way to close it: the close
    /// button, the background or Back.
    /// </summary>
    [Theory]
    [InlineData("en_US.UTF-8", "ui01_help_en(Clone)", "click /TitleUI/Canvas/ui01_help_en(Clone)/close")]
    [InlineData("ja_JP.UTF-8", "ui01_help(Clone)", "click /TitleUI/Canvas/ui01_help(Clone)/bg")]
    [InlineData("en_US.UTF-8", "ui01_help_en(Clone)", "key Escape")]
    public void HelpOpensByLanguageAndCloses(string lang, string page, string close)
    {
        using var p = new PlayerRun();
        // The first snapshot is taken with help open and the second after closing it.
        p.Title("click /TitleUI/Canvas/ui00_title/LB\nscene\n" + close + "\nframes 1\nscene\nkey Escape\nframes 2\n", lang);
        var scenes = p.Lines("objects: ");
        Assert.Contains(page, scenes[0]);
        Assert.DoesNotContain(page, scenes[1]);
        Assert.Contains("sound snd_in", p.Output);
        // Closed once; the title takes its input back, so the next Back quits.
        Assert.Single(p.Lines("sound snd_out"));
        Assert.Contains("quit", p.Lines("quit"));
    }

    /// <summary>
    /// Writes a 112-byte save; the bonus test reads the ints at 12, 16 and 20 back as year, month
    /// and day, and the int at 108 as coins, so year 2020, month 1, day 1 puts the last bonus in
    /// the past.
    /// </summary>
    static void WriteSave(PlayerRun p, int year, int coin)
    {
        var b = new byte[112];
        BitConverter.GetBytes(1).CopyTo(b, 0);
        BitConverter.GetBytes(year).CopyTo(b, 12);
        BitConverter.GetBytes(1).CopyTo(b, 16);
        BitConverter.GetBytes(1).CopyTo(b, 20);
        BitConverter.GetBytes(coin).CopyTo(b, 108);
        File.WriteAllBytes(p.SavePath, b);
    }

    [Fact]
    public void DailyBonusPaysOnceADayThenOpensTheLink()
    {
        using var p = new PlayerRun();
        WriteSave(p, 2020, 40);
        // The first RB click pays the bonus through a dialog answered with 1; the second click
        // shows no dialog, yet both clicks open the link.
        p.Title("scene\nclick /TitleUI/Canvas/ui00_title/RB\nframes 2\nanswer 1\nframes 3\nscene\nclick /TitleUI/Canvas/ui00_title/RB\nframes 3\n");
        Assert.Contains("balloon", p.Lines("objects: ")[0]);
        Assert.Single(p.Lines("Dialog \""));
        Assert.Equal(2, p.Lines("More apps: link opened").Count);
        // 40 coins go in and 55 come out, so the bonus adds 15 exactly once.
        Assert.Equal(55, p.SaveInt(108));
        var now = DateTime.Now;
        Assert.Equal(new[] { now.Year, now.Month, now.Day }, new[] { p.SaveInt(12), p.SaveInt(16), p.SaveInt(20) });

        // The save now holds today's date, so a fresh title run must show no balloon.
        p.Title("scene\n");
        Assert.DoesNotContain("balloon", p.Lines("objects: ")[0]);
    }

    [Fact]
    public void NoSaveNoBalloon()
    {
        using var p = new PlayerRun();
        p.Title("scene\n");
        Assert.DoesNotContain("balloon", p.Lines("objects: ")[0]);
    }

    [Fact]
    public void DebugDeleteSaveRemovesTheSaveFile()
    {
        using var p = new PlayerRun();
        WriteSave(p, 2020, 40);
        p.Title("click /TitleDebug/Canvas/DeleteSave\n");
        Assert.False(File.Exists(p.SavePath));
    }
}
