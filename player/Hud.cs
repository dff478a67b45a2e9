// `show`: one line of what the game's HUD shows.
using System.Linq;
using System.Reflection;

/// <summary>
/// Reads the game's static state and the scene to report it as text.
/// </summary>
public static class Hud
{
    public static string Show()
    {
        // The per-type sums of PrizeManage.prize_cnt are evaluated lazily, when string.Join below
        // builds the line.
        var prizes = Enumerable.Range(0, PrizeManage.prize_type).Select(t => PrizeManage.prize_cnt[t].Sum());
        // GameObject.Find returns null when no object named ScoreTex is active, and the HUD count
        // then reads 0.
        var coins = UnityEngine.GameObject.Find("ScoreTex");
        var hud = coins != null ? coins.GetComponent<NumberTex>().number : 0;
        // MedalGetMulti draws its badge while it runs, on the beats its putflg marks
        var badge = MedalGetMulti.myObj != null && MedalGetMulti.state >= 1
            && (int)typeof(MedalGetMulti).GetField("putflg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MedalGetMulti.myObj) == 1;
        // The refill countdown is appended only while the score is at or below coin_max, and "
        // badge" only while the badge is drawn.
        return "coins " + Score.GetScore() + " bought " + Score.GetScoreBuy() + " max " + StateSystem.coin_max + " hud " + hud
            + (Score.GetScore() > StateSystem.coin_max ? "" : " regen " + Score.GetTimeCount())
            + " level " + Exp.GetLevel() + " exp " + Exp.GetExp() + "/" + Exp.GetExpMax()
            + " multi x" + MedalGetMulti.GetCoinGet() + (badge ? " badge" : "") + " vacuum " + (VacumBtn.GetVacumFlag() ? 1 : 0) + " state " + VacumBtn.GetState()
            + " enemy " + BattleManage.EnemyType + " lv " + BattleManage.EnemyLevel + " hp " + BattleManage.EnemyHp + "/" + BattleManage.EnemyHpMax
            + " orbs " + BattleManage.OrbNum + " prizes " + string.Join(",", prizes);
    }
}
