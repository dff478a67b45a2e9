// Stand-in for the ad service (banner and rewarded-video ads), under both names the scripts use:
// PocAdManage holds every member, QuabeviaAdManage derives from it, so both reach the same state.
// Plain: banners are hidden, shown and removed as asked, each logged with Debug.Log; no rewarded video
// ever loads. Only a test's own call may change that, through the public static Test* hooks.
using UnityEngine;

public class PocAdManage
{
    /// <summary>Test hook: a rewarded video counts as loaded (IsRewardLoaded) while this is true.</summary>
    public static bool TestRewardLoaded;
    /// <summary>Test hook: a video shown while loaded is watched to the end (IsRewardSuccess) when this is true.</summary>
    public static bool TestRewardSuccess;

    static bool removed, rewardEnd, rewardSuccess;

    /// <summary>Back to a fresh start: banners not removed, no video, hooks off.</summary>
    public static void TestReset()
    {
        TestRewardLoaded = TestRewardSuccess = false;
        removed = rewardEnd = rewardSuccess = false;
    }

    public static void RemoveAd()
    {
        removed = true;
        Debug.Log("Ads: banners removed");
    }
    public static void AllAdHide()
    {
        Debug.Log("Ads: banners hidden");
    }
    public static void AllAdShow()
    {
        if (removed) { Debug.Log("Ads: banners removed, none shown"); return; }
        Debug.Log("Ads: banners shown");
    }

    /// <summary>Asks for a rewarded video; none loads.</summary>
    public static void ReqReward() { Debug.Log("Ads: rewarded video requested"); }
    /// <summary>Asks for the end-of-play rewarded video; none loads.</summary>
    public static void ReqEndReward() { Debug.Log("Ads: end rewarded video requested"); }

    public static bool IsRewardLoaded() { return TestRewardLoaded; }

    /// <summary>Shows the rewarded video: it ends at once, watched through only when one was loaded and TestRewardSuccess is on; with none loaded nothing shows and it ends unwatched.</summary>
    public static void RewardShow()
    {
        rewardEnd = true;
        if (IsRewardLoaded())
        {
            rewardSuccess = TestRewardSuccess;
            Debug.Log("Ads: rewarded video shown, " + (rewardSuccess ? "watched to the end" : "closed early"));
        }
        else
        {
            rewardSuccess = false;
            Debug.Log("Ads: no rewarded video loaded, nothing shown");
        }
    }
    /// <summary>True once a shown video has ended.</summary>
    public static bool IsRewardEnd() { return rewardEnd; }
    /// <summary>True when the last shown video was watched to the end.</summary>
    public static bool IsRewardSuccess() { return rewardSuccess; }
}

public class QuabeviaAdManage : PocAdManage
{
}
