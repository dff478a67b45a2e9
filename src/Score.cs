/*
 * Keeps the game-wide medal bank in static fields. Free medals and bought medals are counted
 * apart, alongside usage and bonus counters. Awake registers MyObj and loads the recovery
 * interval. Update then gives one free medal each time that interval runs out, and clamps negative
 * balances every frame. ScoreCount spends free medals before bought ones and shows a digit popup
 * for gains. OnApplicationPause saves the time on suspend, and on resume adds the medals earned in
 * the background.
 */
using UnityEngine;
using System;

public class Score : MonoBehaviour {
	// メダル使用枚数
	[NonSerialized]	public static int use_mdl_cnt;
	// メダル獲得後総所持枚数
	[NonSerialized]	public static int plus_medal_cnt;
	// フリーメダルのスコア
	[NonSerialized]	public static int score;
	// 購入したメダルのスコア
	[NonSerialized]	public static int score_buy;
	//メダル入手間隔時間
	[NonSerialized]	public static int time;
	//メダル自動入手時間通知
	[NonSerialized]	public static float time_cnt;

	[NonSerialized]	public static int bonus1;
	[NonSerialized]	public static int bonus2;
	[NonSerialized]	public static int bonus3;
	[NonSerialized]	public static int exp1;
	[NonSerialized]	public static int exp2;
	[NonSerialized]	public static int exp3;
	[NonSerialized]	public static int tower1;
	[NonSerialized]	public static int tower2;

	public Transform welcome;
	public PopUp_FastImpact[] pop_up;
	[NonSerialized] public static Score MyObj;

	// Use this for initialization
	public void Awake () {
		// CreateGetCoinPopup takes its prefabs from MyObj, so it needs Awake to have run.
		MyObj= gameObject.GetComponent(typeof(Score)) as Score;
		time = PrizeManage.GetMedalRecoveryTime();
		time_cnt = Time.time;
	}
	public void Start()
	{
	}
	public void OnGUI () {
	}
	
	public void Update () {

		 // time counts down once per real second, measured against Time.time.
		 if(Time.time - time_cnt >= 1) {
			time_cnt = Time.time;
			time--;
			if(time <= 0) {
				AddScoreFree(1);
				// If the new medal pushes free medals above StateSystem.coin_max, it is taken
				// back. Either way the countdown restarts.
				if(GetScore() > StateSystem.coin_max) SubScoreFree(1);
				else		MedalSound.CoinRev();
				time = PrizeManage.GetMedalRecoveryTime();

			}
		}
	
		CheckScore();
	}

	public static void CheckScore()

	{

		if(GetScore() < 0) SetScoreFree(0);
		if(GetScoreBuy() < 0) SetScoreBuy(0);

	}
	/// <summary>
	/// A spend runs only if the total covers it. Example: score 3, score_buy 10, cnt -5 leaves
	/// score at -2, clamped to 0, and score_buy covers the remaining 2, ending at 8. If score is
	/// already 0, the whole amount comes from score_buy. use_mdl_cnt goes up by one per negative
	/// call, whatever the amount. A cnt of 0 goes to the gain branch and adds nothing.
	/// </summary>
	public static void ScoreCount(int cnt)
	{
		if(cnt < 0)
		{
			if((GetTotalScore()) >= Mathf.Abs(cnt))
			{
				if(score > 0)
				{
					score += cnt;
				int tmp_score = score;

				if(score < 0) score = 0;

				if(tmp_score < 0 && GetScoreBuy() >= Mathf.Abs(tmp_score)) score_buy += tmp_score;


				} else if(GetScoreBuy() >= Mathf.Abs(cnt)) score_buy += cnt;

			}
		}
		else
		{
			score += cnt;
		}
		if(cnt < 0) use_mdl_cnt++;
		else{
			plus_medal_cnt += cnt;
			CreateGetCoinPopup(cnt);
		}
	}
	public static void CreateGetCoinPopup(int get_num)
	{
		// Gains below 2 show no popup.
		if(get_num < 2)	return;

		PopUp_FastImpact pop_up = null;

		// The last array entry is the base popup, and the digit prefabs are indexed by digit
		// value. Example: 123 places 1, 2 and 3 at x offsets 0.05, 0.1 and 0.15 from the base. 45
		// places 4 at 0.05 and 5 at 0.1.
		pop_up = (PopUp_FastImpact) Instantiate(MyObj.pop_up[MyObj.pop_up.Length - 1], Vector3.zero, Quaternion.identity);
		Vector2 pos =  pop_up.GetPosition();
		if(get_num >= 100)
		{
			int hyaku = get_num / 100;
			int jyu = get_num %100;
			jyu = jyu / 10;
			int ichi = get_num %10;

			pop_up = (PopUp_FastImpact) Instantiate(MyObj.pop_up[hyaku], Vector3.zero, Quaternion.identity);
			pop_up.SetPosition(new Vector2(pos.x + 0.05f, pos.y));

			pop_up = (PopUp_FastImpact) Instantiate(MyObj.pop_up[jyu], Vector3.zero, Quaternion.identity);
			pop_up.SetPosition(new Vector2(pos.x + 0.1f, pos.y));

			pop_up = (PopUp_FastImpact) Instantiate(MyObj.pop_up[ichi], Vector3.zero, Quaternion.identity);
			pop_up.SetPosition(new Vector2(pos.x + 0.15f, pos.y));
		}
		else if(get_num >= 10)
		{
			int jyu = get_num / 10;
			get_num -= jyu*10;

			pop_up = (PopUp_FastImpact) Instantiate(MyObj.pop_up[jyu], Vector3.zero, Quaternion.identity);
			pop_up.SetPosition(new Vector2(pos.x + 0.05f, pos.y));

			pop_up = (PopUp_FastImpact) Instantiate(MyObj.pop_up[get_num], Vector3.zero, Quaternion.identity);
			pop_up.SetPosition(new Vector2(pos.x + 0.1f, pos.y));
		}
		else {
			pop_up = (PopUp_FastImpact) Instantiate(MyObj.pop_up[get_num], Vector3.zero, Quaternion.identity);
			pop_up.SetPosition(new Vector2(pos.x + 0.05f, pos.y));
		}
	}
	public static void SetScoreFree(int score_num)
	{
		// The setters ignore negative values. The add and sub methods ignore amounts of 0 or less,
		// and a sub that would go below zero is dropped.
		if(score_num < 0) return;

		score = score_num;
		Debug.Log("Set score free : " + score_num);
	}
	public static void AddScoreFree(int add_num)
	{
		if(add_num <= 0) return;

		score += add_num;
		Debug.Log("Add score free : " + add_num);
	}
	public static void SubScoreFree(int sub_num)
	{
		if(sub_num <= 0) return;

		if(score < sub_num) return;
		score -= sub_num;
		Debug.Log("Sub score free : " + sub_num);
	}
	public static void SetScoreBuy(int score_num)
	{
		if(score_num < 0) return;

		score_buy = score_num;
		Debug.Log("Set score buy : " + score_num);
	}
	public static void AddScoreBuy(int add_num)
	{
		if(add_num <= 0) return;

		score_buy += add_num;
		Debug.Log("Add score buy : " + add_num);
	}
	public static void SubScoreBuy(int sub_num)
	{
		if(sub_num <= 0) return;

		if(score_buy < sub_num) return;
		score_buy -= sub_num;
		Debug.Log("Sub score buy : " + sub_num);
	}
	public static void AddUseScoreCount(int cnt)
	{
		if(cnt <= 0) return;
		use_mdl_cnt += cnt;
		Debug.Log("Add use medal count : " + cnt);
	}

	public static void BonusCount(int type)
	{
		// Types outside the listed cases are ignored.
		switch(type)
		{
			case 1:			bonus1++;	break;
			case 2:			bonus2++;	break;
			case 3:			bonus3++;	break;
		}
	}
	public static void ExpCount(int type)
	{
		switch(type)
		{
			case 1:			exp1++;	break;
			case 2:			exp2++;	break;
			case 3:			exp3++;	break;
		}
	}
	public static void TowerCount(int type)
	{
		switch(type)
		{
			case 1:			tower1++;	break;
			case 2:			tower2++;	break;
		}
	}
						//予備メダル回復時間を得る
	public static int GetTimeCount() { return time; }

						//フリーメダルを得る
	public static int GetScore() { return score; }

						//購入したメダルを得る
	public static int GetScoreBuy() { return score_buy; }

						//medalの総数を得る
	public static int GetTotalScore() { return (score + score_buy); }

						//追加されたメダル枚数を得る
	public static int GetAddMedalNum() { return plus_medal_cnt; }

						//使用したメダル枚数を得る
	public static int GetUseMedalNum() { return use_mdl_cnt; }

	public static int GetBonus1() { return bonus1; }
	public static int GetBonus2() { return bonus2; }
	public static int GetBonus3() { return bonus3; }

	public static int GetExp1() { return exp1; }
	public static int GetExp2() { return exp2; }
	public static int GetExp3() { return exp3; }

	public static int GetTower1() { return tower1; }
	public static int GetTower2() { return tower2; }

	public void OnApplicationPause(bool flg) {
		// Unity passes true when the app is suspended. On resume, the welcome prefab appears only
		// when StateSystem reports medals regenerated.
		if(flg == true) {
			StateSystem.SaveDateTime();

                    } else {
			StateSystem.AddBackGroundCoin();
			if(StateSystem.GetRegenNum() > 0) Instantiate(welcome, new Vector3(0,0,0),Quaternion.identity);
		}

	}

}
