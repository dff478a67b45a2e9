// Stand-in for the offerwall and analytics service (Tapjoy), under both names the scripts use:
// PocTapjoy holds every member, QuabeviaTapjoy derives from it, so both reach the same state.
// Plain: events are logged with Debug.Log; the offerwall and the video are never ready (shown, they close
// at once with nothing shown); no points arrive (GetPointsSuccess false, GetCoin 0) unless a test's own
// call makes them arrive (TestPointsArrive).
using UnityEngine;

public class PocTapjoy
{
    static bool viewClosed, movieEnd, pointsRequested, pointsSuccess;
    static int coin;

    /// <summary>Test hook: points worth the given coins arrive (GetPointsSuccess true, GetCoin coins) until Reset.</summary>
    public static void TestPointsArrive(int coins)
    {
        pointsSuccess = true;
        coin = coins;
    }
    /// <summary>Back to a fresh start: nothing shown, no points.</summary>
    public static void TestReset()
    {
        viewClosed = movieEnd = pointsRequested = pointsSuccess = false;
        coin = 0;
    }

    static void LogEvent(string text) { Debug.Log("Tapjoy event: " + text); }

    // Analytics events
    public static void SetUserLevel(int level) { LogEvent("SetUserLevel " + level); }
    public static void EventEnemyLoop(int level) { LogEvent("EnemyLoop " + level); }
    public static void EventEnemyCount(int count) { LogEvent("EnemyCount " + count); }
    public static void JackpodCount(int count) { LogEvent("JackpodCount " + count); }
    public static void EventShopIn() { LogEvent("ShopIn"); }
    public static void EventShopTab(int tab) { LogEvent("ShopTab " + tab); }
    public static void EventCoinShop(string item) { LogEvent("CoinShop " + item); }
    public static void EventPrize(int type, int index) { LogEvent("Prize " + type + " " + index); }
    public static void EventMovieAd(string id, int count, int type) { LogEvent("MovieAd " + id + " " + count + " " + type); }
    public static void EventMovieAdReq(string place, int code) { LogEvent("MovieAdReq " + place + " " + code); }
    public static void VacumeUse() { LogEvent("VacumeUse"); }

    // Offerwall: never ready; shown, it closes at once.
    public static bool isOfferReady() { return false; }
    public static void ShowOffer()
    {
        viewClosed = true;
        Debug.Log("Tapjoy: offerwall not ready, nothing shown");
    }
    public static bool IsViewClosed() { return viewClosed; }
    public static void ViewCloseEnd() { viewClosed = false; }

    // Video: never ready; shown, it ends at once.
    public static bool isMovieReady() { return false; }
    public static void ShowMovie()
    {
        movieEnd = true;
        Debug.Log("Tapjoy: video not ready, nothing shown");
    }
    public static bool IsMovieEnd() { return movieEnd; }

    // Points
    /// <summary>Asks for the points balance; the answer comes at once (IsSpendPoints).</summary>
    public static void GetRequest()
    {
        pointsRequested = true;
        Debug.Log("Tapjoy: points requested");
    }
    public static bool IsSpendPoints() { return pointsRequested; }
    public static bool GetPointsSuccess() { return pointsSuccess; }
    public static int GetCoin() { return coin; }
    /// <summary>The points were granted: clears them.</summary>
    public static void Reset()
    {
        pointsSuccess = pointsRequested = false;
        coin = 0;
    }
}

public class QuabeviaTapjoy : PocTapjoy
{
}
