// The debug panel and the auto-play bot, through player/; the bot's aim, in-process.
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static ShopJobs;

public class DebugJobs
{
    [Fact]
    public void DebugPanelPausesAndItsButtonsDoWhatTheySay()
    {
        using var p = new PlayerRun();
        // Open, Shot, Panel and Close come from ShopJobs. Each text command fills a debug input
        // field before the button that reads it, so the shows after them report hp 5 and then hp
        // 7.
        p.Game("frames 10\n" + Open + "scene\n" + Shot + Panel("coin50") + Panel("coin500") + Panel("coin5000") + "show\n"
            + Panel("bonusLv1") + Panel("bonusLv2") + Panel("bonusLv3") + Panel("expLv1") + Panel("expLv2") + Panel("expLv3")
            + Panel("prize1") + Panel("prize2") + Panel("prize3") + Panel("prize4") + Panel("orb") + Panel("allReset")
            + "text /GameDebug/Canvas/debugBack/enemyHP 5\n" + Panel("enemyHPBtn") + "show\n"
            + "text /GameDebug/Canvas/debugBack/enemyBaseHP 7\n" + Panel("enemyBaseHPBtn") + "show\n"
            + "text /GameDebug/Canvas/debugBack/jackPodNum 30\n" + Panel("jackPod") + Close + "click /GameDebug/Canvas/debugBtn/visible\nframes 1\nscene\nframes 60\nshow\n");
        var scenes = p.Lines("objects: ");
        var shows = p.Lines("coins ");
        Assert.Contains(", debugBack,", scenes[0]);
        // The Shot sent while the panel is open fires no coin, because the open panel pauses play.
        Assert.Empty(p.Lines("sound coin_shoot"));
        // The starting 60 coins plus the three coin buttons' 50, 500 and 5000 give 5610.
        Assert.StartsWith("coins 5610 ", shows[0]);
        Assert.Equal(new[] { "coin shower : 1", "coin shower : 2", "coin shower : 3" }, p.Lines("coin shower : "));
        foreach (var effect in new[] { "medal_exp", "power_of_the_earth", "gift_of_coin", "orb_get" }) Assert.Contains("sound " + effect, p.Output);
        Assert.Matches(" hp 5/216 orbs 1 ", shows[1]);
        Assert.Matches(" hp 7/216 ", shows[2]);
        // Three bonus showers and the jackpot's.
        foreach (var o in new[] { "Wall,", "CoinShower(Clone) x4,", "Item_Orb(Clone)", "debugBtn," }) Assert.Contains(", " + o, scenes[1]);
        Assert.DoesNotContain("debugBack", scenes[1]);
        Assert.Matches("^coins 56\\d\\d .* level [2-9] ", shows[3]);
        Assert.Empty(p.Lines("error"));
    }

    [Fact]
    public void BotShootsByItselfAtAMovingPrizeAndStopsWhenOff()
    {
        using var p = new PlayerRun();
        p.Game("frames 10\n" + Open + Panel("prize3") + Panel("bot") + Close + "frames 600\n" + Open + Panel("bot") + Close + "show\nframes 300\n");
        // The bot is switched off just before the first show, so every line before the first
        // "coins " line was printed while it was on.
        var on = p.Output.Split('\n').TakeWhile(l => !l.StartsWith("coins ")).ToList();
        Assert.True(on.Count(l => l == "sound coin_shoot") >= 5);
        // It follows the prize across the table: the rays turn, more than the fallback points would.
        Assert.True(on.Where(l => l.StartsWith("Origin:")).Distinct().Count() > 3);
        // Every coin_shoot in the whole run falls in the bot-on stretch, so nothing is shot after
        // the bot is turned off.
        Assert.Equal(on.Count(l => l == "sound coin_shoot"), p.Lines("sound coin_shoot").Count);
    }
}

[Collection("statics")]
public class BotRules
{
    /// <summary>A table with the shot camera and prizes at these x (kinematic: moving), then one aim.</summary>
    static Vector3 Aim(int coins, params (float x, bool moving)[] prizes)
    {
        // The scene builder fills this in when Engine.Start runs it, so it is read only after
        // Start.
        Camera cam = null;
        Engine.RegisterScene("bot-rules", () =>
        {
            cam = Scenes.Obj("cam", null, new Vector3(0, 9, -10)).AddComponent<Camera>();
            foreach (var (x, moving) in prizes)
            {
                var prize = Scenes.Obj("prize", null, new Vector3(x, 1, 8));
                prize.AddComponent<Rigidbody>().isKinematic = moving;
                prize.AddComponent<PrizeMover>();
            }
        });
        Engine.Start("bot-rules");
        // BOT keeps its state in statics shared by the "statics" collection, so each aim resets
        // them first.
        BOT.cam = cam;
        BOT.bot_cnt = 0;
        BOT.bot_idx = 0;
        BOT.bot_wait_flg = false;
        Score.score = coins;
        Score.score_buy = 0;
        return BOT.GetShootPos();
    }

    /// <summary>
    /// The point GetShootPos returns when the bot holds fire.
    /// </summary>
    static readonly Vector3 Hold = new Vector3(10000, 0, 0);

    /// <summary>
    /// Turns the viewport point of a prize at this x into pixels and keeps its depth, the form
    /// GetShootPos returns.
    /// </summary>
    static Vector3 OnScreen(float x)
    {
        var v = BOT.cam.WorldToViewportPoint(new Vector3(x, 1, 8));
        return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
    }

    [Fact]
    public void AimsAtTheRightmostMovingPrizeInRange()
    {
        // The prize at 4 is out of range and the one at 3.4 is not moving, so the rightmost moving
        // prize in range is the one at 2.
        var aim = Aim(10, (1, true), (2, true), (3.4f, false), (4, true));
        Assert.Equal(OnScreen(2), aim);
        // A second call right after an aim returns zero.
        Assert.Equal(Vector3.zero, BOT.GetShootPos());
        // One seen left of the range: it holds fire.
        Assert.Equal(Hold, Aim(10, (-4, true)));
    }

    // Out of coins it shoots its last one, then holds until 20 are back, and goes on with the next point.
    [Fact]
    public void HoldsFireWhileCoinsAreOut()
    {
        Assert.Equal(BOT.bot_shoot_pos[0], Aim(1, (1, false)));
        // Clearing the count lets the next call decide at once; with one coin left it holds.
        BOT.bot_cnt = 0;
        Assert.Equal(Hold, BOT.GetShootPos());
        Score.score = 20;
        // Even with 20 coins back, the first call still holds and the next one moves on to the
        // second fallback point.
        Assert.Equal(Hold, BOT.GetShootPos());
        Assert.Equal(BOT.bot_shoot_pos[1], BOT.GetShootPos());
    }
}
