// Store, video offers, in-game help, sound and music, through player/; and, in-process, what only
// a test's own call may set (a purchase that succeeds, an ad that loads, offerwall points, bgm_off).
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test runs player/ as its own process through PlayerRun.Game, then checks the printed lines
/// in order: each `show` adds a "coins ..." line and each `scene` adds an "objects: ..." line, so
/// the script's order sets the index of each check.
/// </summary>
public class ShopJobs
{
    /// <summary>
    /// Each snippet ends with its own frames, so the UI has settled before the next command runs.
    /// </summary>
    public const string StoreTap = "tap 550 670\nframes 20\n", HelpTap = "tap 600 260\nframes 2\n", Shot = "tap 320 480\nframes 1\n";
    /// <summary>
    /// Panel clicks only reach the debug panel's buttons between Open and Close.
    /// </summary>
    public const string Open = "click /GameDebug/Canvas/debugBtn\n", Close = "click /GameDebug/Canvas/debugBack/close\n";
    public static string Shop(string path) { return "click /HelpUI/Canvas/ui50_shop/" + path + "\nframes 3\n"; }
    /// <summary>
    /// Index 0 is the prize item; any other i maps to splist0(i-1): Special(1) is splist00 and
    /// Special(2) is splist01.
    /// </summary>
    public static string Special(int i) { return Shop("null/mask_special/list/ui50_shop_" + (i == 0 ? "prizelist00" : "splist0" + (i - 1))); }
    public static string Panel(string button) { return "click /GameDebug/Canvas/debugBack/" + button + "\n"; }

    [Fact]
    public void StoreSellsSpecialsForCoinsAndSendsCoinPacksToBilling()
    {
        using var p = new PlayerRun();
        // Trace of the coins: 60 at the start, 59 after the Shot once the store is closed, 559
        // after the panel's coin500, and 359 after Special(1) costs 200. Special(2) adds nothing,
        // and Special(0) costs 100, leaving 259.
        p.Game("frames 60\n" + StoreTap + "scene\n" + Shot + Special(1) + "show\n" + Shop("tab/btn_tab1") + "scene\n"
            + Shop("null/mask_coin/list/ui50_shop_coinlist02") + "show\n" + Shop("btn_i") + "answer 1\n" + Shop("btn_close") + "scene\n" + Shot
            + Open + Panel("coin500") + Close + StoreTap + Shop("tab/btn_tab2") + Special(1) + Special(2) + "show\n"
            + Special(0) + "scene\n" + Shot + "frames 3\nshow\nscene\n");
        var shows = p.Lines("coins ");
        var scenes = p.Lines("objects: ");
        // Open: the specials, game input stopped (the tap shoots nothing); 60 coins are too few for x2.
        Assert.Contains(", mask_special,", scenes[0]);
        Assert.StartsWith("coins 60 bought 0", shows[0]);
        Assert.Contains(", mask_coin,", scenes[1]);
        // In player/, the coin pack only reaches billing unpaid, so the bought coins stay at 0.
        Assert.Contains("Billing: proc_shop50 not bought (unpaid)", p.Output);
        Assert.StartsWith("coins 60 bought 0", shows[1]);
        // The btn_i click opens exactly one Attention dialog, which the `answer 1` command closes.
        Assert.Single(p.Lines("Dialog \"Attention\""));
        Assert.DoesNotContain("ui50_shop", scenes[2]);
        // x2 for 200 after one shot and +500; x3 locked while it runs; the random prize for 100 in the gacha window.
        Assert.Equal(new[] { "Tapjoy event: CoinShop coingetx2" }, p.Lines("Tapjoy event: CoinShop"));
        // `(0,)*0$` requires every prize count to be zero before the gacha.
        Assert.Matches("^coins 359 .* multi x2 .* prizes (0,)*0$", shows[2]);
        Assert.Contains(", ui02_gacha,", scenes[3]);
        // Exactly one prize count goes from 0 to 1, and coins stay at 259 through the Shot that
        // follows.
        Assert.Matches("^coins 259 .* prizes [0,]*1[0,]*$", shows[3]);
        Assert.DoesNotContain("ui02_gacha", scenes[4]);
        Assert.Empty(p.Lines("error"));
    }

    [Fact]
    public void After300ShotsWithNoAdLoadedNoOfferOpensAndPlayGoesOn()
    {
        using var p = new PlayerRun();
        // There are 320 shots, so the shot counter passes 300 well before the 600-frame wait and
        // the last Shot.
        p.Game(Open + string.Concat(Enumerable.Repeat(Panel("prize2"), 6)) + Close + "frames 70\n"
            + string.Concat(Enumerable.Repeat(Shot, 320)) + "frames 600\n" + Shot);
        var lines = p.Output.Split('\n').ToList();
        // The offer point is the exact "medal cnt 300" line, and the check searches only the lines
        // after it.
        int offer = lines.IndexOf("medal cnt 300");
        Assert.True(offer > 0);
        // The first coin sound after the count is a shot, so play went on with no offer pausing
        // it.
        Assert.Equal("sound coin_shoot", lines.Skip(offer).First(l => l.StartsWith("sound coin_")));
        Assert.Empty(p.Lines("Dialog"));
        Assert.Empty(p.Lines("Tapjoy event: MovieAdReq"));
    }

    [Theory]
    [InlineData("click /HelpUI/Canvas/ui01_help_en(Clone)/close")]
    [InlineData("click /HelpUI/Canvas/ui01_help_en(Clone)/bg")]
    [InlineData("key Escape")]
    public void HelpPausesTheGameAndClosesBackToIt(string close)
    {
        using var p = new PlayerRun();
        // The first Shot falls while help is open, so coins stay at 60; after the close, the
        // second Shot spends one.
        p.Game("frames 30\n" + HelpTap + "scene\n" + Shot + "show\n" + close + "\nframes 2\nscene\n" + Shot + "show\n");
        var scenes = p.Lines("objects: ");
        Assert.Contains("ui01_help_en(Clone)", scenes[0]);
        Assert.DoesNotContain("ui01_help_en(Clone)", scenes[1]);
        Assert.Equal(new[] { "Ads: banners hidden", "Ads: banners shown" }, p.Lines("Ads: banners"));
        // The exact sequence allows a single coin_shoot in the whole run: the one after help
        // closed.
        Assert.Equal(new[] { "sound snd_in", "sound snd_out", "sound coin_shoot" }, p.Lines("sound snd_").Concat(p.Lines("sound coin_shoot")));
        Assert.StartsWith("coins 60 ", p.Lines("coins ")[0]);
        Assert.StartsWith("coins 59 ", p.Lines("coins ")[1]);
        // Closing help in any of the three ways returns to the game and never quits.
        Assert.Empty(p.Lines("quit"));
    }

    [Fact]
    public void BackHeldClosesTheHelpOnceThenSavesAndQuits()
    {
        using var p = new PlayerRun();
        // The first Escape closes help and the second saves and quits, so snd_out sounds once.
        p.Game("frames 30\n" + HelpTap + "key Escape\nkey Escape\n");
        Assert.Single(p.Lines("sound snd_out"));
        Assert.Equal(new[] { "Ads: banners hidden", "Ads: banners shown" }, p.Lines("Ads: banners"));
        Assert.Contains("quit save", p.Output);
    }

    [Fact]
    public void MusicStartsSwitchesToFeverAndBackAndEffectsPlay()
    {
        using var p = new PlayerRun();
        // Six pocketed golds, 30 frames apart, come after the debug field enemyHP is set to 1 and
        // applied; the long wait lets the fever end again.
        p.Game(Open + "text /GameDebug/Canvas/debugBack/enemyHP 1\n" + Panel("enemyHPBtn") + Close + "frames 2\n"
            + string.Concat(Enumerable.Repeat("hit GetMedal gold\nframes 30\n", 6)) + "frames 3000\n");
        // EndsWith("bgm") keeps both the normal and the fever music lines, in the order they
        // played.
        var music = p.Lines("sound ").Where(l => l.EndsWith("bgm")).ToList();
        Assert.Equal(new[] { "sound bgm", "sound fever_bgm", "sound bgm" }, music);
        foreach (var effect in new[] { "kaizoku_jamp", "btl_god_end", "btl_youwin_call", "tunami_1", "btl_god_revival" })
            Assert.Contains("sound " + effect, p.Output);
    }
}

/// <summary>The game scene run in this process, for the answers only a test's own call may set.</summary>
public sealed class InGame : IDisposable
{
    /// <summary>
    /// Each instance gets its own temp data folder, which Dispose deletes.
    /// </summary>
    readonly string data = Path.Combine(Path.GetTempPath(), "medal-" + Guid.NewGuid().ToString("N"));
    public readonly List<string> Log = new List<string>();
    /// <summary>
    /// The delegate is kept in a field so Dispose can remove the same instance; removing a new
    /// lambda would leave this one attached.
    /// </summary>
    readonly Action<AudioSource> onPlay;

    public InGame()
    {
        // This runs before the scenes start, so saves go to this instance's folder (the offerwall
        // test looks for its file there).
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
        // These statics outlive each test in this process; resetting them and the fields below
        // gives each test a new game's state, and the "statics" collection keeps such tests from
        // running in parallel.
        PocAdManage.TestReset(); PocTapjoy.TestReset(); GooglePlayIAB_v3.TestReset(); AndroidMesWindow.TestReset();
        Time.timeScale = 1;
        MedalSound.snd = null;
        StateSystem.coin_buy = 0;   // as a new process has it: a new game's Clear leaves the bought coins
        ShootMedal.ad_mdl_cnt = 0;
        // Debug output and every played sound go into Log, which Logged searches by prefix.
        UnityEngine.Debug.Sink = Log.Add;
        onPlay = s => Log.Add("sound " + s.gameObject.name);
        AudioSource.OnPlay += onPlay;
        Scenes.Register();
        // The logo scene starts before TestModel, then three frames let the game scene set itself
        // up.
        Engine.Start("logo");
        Engine.Start("TestModel");
        Frames(3);
    }

    public void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }
    /// <summary>Presses the Button, or flips the Toggle, at the path, as player/'s `click`; then 3 frames.</summary>
    public void Click(string path)
    {
        var go = GameObject.Find(path);
        if (go.GetComponent<Button>() != null) go.GetComponent<Button>().Press(); else go.GetComponent<Toggle>().Press();
        Frames(3);
    }
    public void Tap(float x, float y)
    {
        // Began and Ended arrive on separate frames, so the game reads a complete tap.
        Input.SetTouch(x, y, TouchPhase.Began); Frames(1);
        Input.SetTouch(x, y, TouchPhase.Ended); Frames(2);
    }
    public bool Logged(string prefix) { return Log.Any(l => l.StartsWith(prefix)); }

    public void Dispose()
    {
        AudioSource.OnPlay -= onPlay;
        // Console output, the environment variable and the data folder are put back; a folder
        // still in use is left in place rather than failing the test.
        UnityEngine.Debug.Sink = s => Console.WriteLine(s);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", null);
        try { Directory.Delete(data, true); } catch (IOException) { }
    }
}

[Collection("statics")]
public class ShopRules
{
    const string Shop = "/HelpUI/Canvas/ui50_shop/";

    // A pack answered paid adds its coins to the bought ones; the product id is the store report's for that pack.
    [Fact]
    public void APaidCoinPackAddsItsBoughtCoins()
    {
        using var g = new InGame();
        g.Tap(550, 670); g.Frames(20);
        g.Click(Shop + "tab/btn_tab1");
        // The flag is set just before the pack click, so only that purchase is answered paid.
        GooglePlayIAB_v3.TestNextPurchaseSucceeds = true;
        g.Click(Shop + "null/mask_coin/list/ui50_shop_coinlist02");
        // The coinlist02 button sends the product id GetProductList(0) gives.
        Assert.Equal(QuabeviaStoreReport.GetProductList(0), GooglePlayIAB_v3.LastRequest);
        Assert.Equal(150, Score.GetScoreBuy());
        Assert.True(GameObject.Find(Shop + "btn_close").GetComponent<Button>().interactable);
    }

    // A bought once-a-day special is locked for 4 h and shows the time left; maelstrom is locked while the vacuum is on.
    [Fact]
    public void OnceADaySpecialsLockFor4Hours()
    {
        using var g = new InGame();
        // With 1000 coins, splist00 costs 200 (1000 down to 800).
        Score.score = 1000;
        g.Tap(550, 670); g.Frames(20);
        var list = Shop + "null/mask_special/list/";
        g.Click(list + "ui50_shop_splist00");
        Assert.Equal(800, Score.GetTotalScore());
        Assert.False(GameObject.Find(list + "ui50_shop_splist00").GetComponent<Button>().interactable);
        // The 4 h lock shows "3h 59m" once some time has passed since the purchase.
        Assert.Equal("3h 59m", GameObject.Find(list + "ui50_shop_splist00/time/Text_btn").GetComponent<Text>().text);
        Assert.True(GameObject.Find(list + "ui50_shop_prizelist00").GetComponent<Button>().interactable);
        // splist02 is disabled exactly while the vacuum flag is on.
        Assert.Equal(VacumBtn.GetVacumFlag(), !GameObject.Find(list + "ui50_shop_splist02").GetComponent<Button>().interactable);
    }

    [Theory]
    [InlineData(5, true)]
    [InlineData(10, false)]
    public void ShopEffectSparklesWhileCoinsAreUnder10(int coins, bool emit)
    {
        using var g = new InGame();
        Score.score = coins;
        // Two frames give ShopEffect time to react to the new score: 5 coins sparkle, 10 do not.
        g.Frames(2);
        Assert.Equal(emit, GameObject.Find("ShopEffect").GetComponent<ParticleEmitter>().emit);
    }

    // With an ad loaded the offer opens (after 300 shots, or at 0 coins): no closes it; yes plays the ad and pays its reward.
    [Theory]
    [InlineData(true, 2)]
    [InlineData(false, 1)]
    public void ALoadedAdOpensTheOfferAndYesPaysItsReward(bool shots, int answer)
    {
        using var g = new InGame();
        PocAdManage.TestRewardLoaded = PocAdManage.TestRewardSuccess = true;
        // A fixed draw: a coin reward ad.
        UnityEngine.Random.Seed(3);
        if (!shots) { Score.score = 0; Score.score_buy = 0; }
        // The shots case sets the shot counter to 300 directly; the zero-coins case waits 3660
        // frames for the offer to open.
        if (shots) { ShootMedal.ad_mdl_cnt = 300; g.Frames(2); } else g.Frames(3660);
        Assert.True(g.Logged("Dialog \"Only now!!\""));
        // While the offer dialog is open, game input reads 0.
        Assert.Equal(0, ProjManage.CheckMainGameInput());
        int before = Score.GetTotalScore(), ads = PocStoreReport.GetRewardAdCount();
        // Answer 2 is no and closes the offer; answer 1 is yes, which plays the ad and pays its
        // reward.
        AndroidMesWindow.Answer(answer);
        g.Frames(5);
        var thanks = g.Log.LastOrDefault(l => l.StartsWith("Dialog \"Thank you!\""));
        if (answer == 2) Assert.Null(thanks);
        else
        {
            // The reward is read from the Thank you dialog's text and must equal the gain in total
            // coins.
            Assert.Equal(int.Parse(Regex.Match(thanks, @"have (\d+) coins").Groups[1].Value), Score.GetTotalScore() - before);
            Assert.Equal(ads + 1, PocStoreReport.GetRewardAdCount());
            // This answer dismisses the Thank you dialog, so input can come back.
            AndroidMesWindow.Answer(1);
            g.Frames(2);
        }
        Assert.Equal(1, ProjManage.CheckMainGameInput());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FreeCoinIconTakesTapsOnlyWhileAnAdIsLoaded()
    {
        using var g = new InGame();
        // The point sits 40 px in from the right edge, and 150 units scaled by ResolutionHeight
        // plus 40 px down from the top.
        g.Tap(Screen.width - 40, Screen.height - 150 * DeviceInfo.ResolutionHeight - 40);
        Assert.False(g.Logged("ad touch"));
        PocAdManage.TestRewardLoaded = true;
        // One frame lets the icon notice the loaded ad before the second tap.
        g.Frames(1);
        g.Tap(Screen.width - 40, Screen.height - 150 * DeviceInfo.ResolutionHeight - 40);
        Assert.True(g.Logged("Ads: rewarded video shown"));
    }

    [Fact]
    public void OfferwallPointsAreCreditedAndSaved()
    {
        using var g = new InGame();
        PocTapjoy.TestPointsArrive(40);
        g.Frames(1);
        Assert.Equal(40, Score.GetScoreBuy());
        // The success flag reads false again once the points have been credited.
        Assert.False(PocTapjoy.GetPointsSuccess());
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "dk93kdkd09mm")));
    }

    // A second AutoEndStore removes itself; the one the store and ad logic reach stays.
    [Fact]
    public void ASecondAutoEndStoreRemovesItselfNotTheFirst()
    {
        using var g = new InGame();
        var second = new GameObject("AutoEndStore2").AddComponent<AutoEndStore>();
        g.Frames(1);
        // A destroyed Unity object compares equal to null through Unity's == even though the
        // reference remains, so == is used rather than Assert.Null.
        Assert.True(second == null);
        Assert.True(GameObject.Find("AutoEndStore").GetComponent<AutoEndStore>() != null);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void BgmOffKeepsTheMusicSilent(int off, bool played)
    {
        // bgm_off is set before the scene starts and is put back in finally, because it is static
        // and shared with the other tests.
        ProjManage.bgm_off = off;
        try
        {
            using var g = new InGame();
            // The fever music request checks that bgm_off silences fever_bgm as well as the normal
            // music.
            MedalSound.FeverBGMReq();
            g.Frames(60);
            Assert.Equal(played, g.Logged("sound bgm"));
            Assert.Equal(played, g.Logged("sound fever_bgm"));
        }
        finally { ProjManage.bgm_off = 0; }
    }
}
