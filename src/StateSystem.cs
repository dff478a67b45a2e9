/*
 * Holds the saved game state in static fields. Awake loads through the FileManager on the same
 * GameObject and falls back to Clear defaults if loading fails. It then pushes the values into
 * Score, Exp, PlayTime, LostMedal and VacumBtn, and grants coins regenerated since the last saved
 * time. Save does the reverse: it copies those classes' current values into the statics, stamps
 * the current time and calls FileManager.Save. Saving happens every 60 seconds, on pause, on quit,
 * on the Android back key and after reward points are credited.
 */
using UnityEngine;
using System;


public class StateSystem : MonoBehaviour
{
	[NonSerialized]
	public static int exp;
	[NonSerialized]
	public static int level = 1;
	[NonSerialized]
	public static int exp_max = 10;
	[NonSerialized]
	public static int coin = 60;
	[NonSerialized]
	public static int coin_buy;
	[NonSerialized]
	public static int coin_max = 60;
	[NonSerialized]
	public static int save_flg;
	
	[NonSerialized]
	public static double playtime;
	
	[NonSerialized]
	public static double playtime_real;
	
	[NonSerialized]
	public static int use_mdl_cnt;
	[NonSerialized]
	public static int plus_medal_cnt;
	[NonSerialized]
	public static int lost_mdl_cnt;
	[NonSerialized]
	public static int bonus1;
	[NonSerialized]
	public static int bonus2;
	[NonSerialized]
	public static int bonus3;
	[NonSerialized]
	public static int exp1;
	[NonSerialized]
	public static int exp2;
	[NonSerialized]
	public static int exp3;
	
	[NonSerialized]
	public static int tower1;
	[NonSerialized]
	public static int tower2;
	
	
	[NonSerialized]
	public static int more_year;
	[NonSerialized]
	public static int more_month;
	[NonSerialized]
	public static int more_day;
	[NonSerialized]
	public static int more_hour;
	[NonSerialized]
	public static int more_minute;
	[NonSerialized]
	public static int year;
	[NonSerialized]
	public static int day_of_year;
	[NonSerialized]
	public static int hour;
	[NonSerialized]
	public static int minute;
	
	[NonSerialized]
	public static int shop_sp1_year;
	[NonSerialized]
	public static int shop_sp1_month;
	[NonSerialized]
	public static int shop_sp1_day;
	[NonSerialized]
	public static int shop_sp1_hour;
	[NonSerialized]
	public static int shop_sp1_minute;
	[NonSerialized]
	public static int shop_sp2_year;
	[NonSerialized]
	public static int shop_sp2_month;
	[NonSerialized]
	public static int shop_sp2_day;
	[NonSerialized]
	public static int shop_sp2_hour;
	[NonSerialized]
	public static int shop_sp2_minute;
	[NonSerialized]
	public static int shop_sp3_year;
	[NonSerialized]
	public static int shop_sp3_month;
	[NonSerialized]
	public static int shop_sp3_day;
	[NonSerialized]
	public static int shop_sp3_hour;
	[NonSerialized]
	public static int shop_sp3_minute;
	[NonSerialized]
	public static int level_up_bonus_num;
	[NonSerialized]
	public static int vacum_on;
	[NonSerialized]
	public static int vacum_state;
	[NonSerialized]
	public static int vacum_time;
	
	[NonSerialized]
	public static int regen_num;
	[NonSerialized]
	public static int regen_minute = 9;
	

	/// <summary>
	/// Set in Awake; the static GameSave and GameLoad call through it, so using them before Awake
	/// has run throws a NullReferenceException.
	/// </summary>
	[NonSerialized]
	public static StateSystem stateObj = null;


	[NonSerialized]
	public static int shop_info;

	private float time_inter;
	
	[NonSerialized]
	public static int dispcoinnum;
	
	private int restore_state=10;
	private float restore_wait=30;
	
	
	public void Awake()
	{
		stateObj = gameObject.GetComponent(typeof(StateSystem)) as StateSystem;
		
		useGUILayout=false;
		
		// Must precede the copies below, because Load or its Clear fallback is what fills these
		// statics.
		Load();
		
		Score.SetScoreFree(coin);
		Score.SetScoreBuy(coin_buy);
		Exp.level = level;
		Exp.exp = exp;
		Exp.exp_max = exp_max;
		Exp.exp_bonus_num = level_up_bonus_num;
		PlayTime.scnt = playtime;
		PlayTime.cnt = playtime_real;
		
		Score.use_mdl_cnt = use_mdl_cnt;
		Score.plus_medal_cnt = plus_medal_cnt;
		LostMedal.lost_mdl_cnt = lost_mdl_cnt;
		Score.bonus1 = bonus1;
		Score.bonus2 = bonus2;
		Score.bonus3 = bonus3;
		Score.exp1 = exp1;
		Score.exp2 = exp2;
		Score.exp3 = exp3;
		
		Score.tower1 = tower1;
		Score.tower2 = tower2;
	
		Debug.Log("time : " + PlayTime.scnt);
		
		// An active vacuum is switched back on; otherwise, if vacum_state is 3, it restarts with
		// the saved time.
		if(vacum_on != 0)	VacumBtn.SetVacumFlag(true);
		else if(vacum_state == 3)	VacumBtn.SetRestart(vacum_time);
		
		Debug.Log("state start");
		// Runs after Score has the loaded coins, because the regeneration is capped against
		// Score.GetScore().
		AddBackGroundCoin();
		
		
		
		time_inter=0.0f;
		
		
		
		restore_state=10;
		
		// save_flg is 0 after Clear, so a failed load takes this branch.
		if (save_flg==0)
		{
			Debug.Log("Android Restore");
			restore_state=0;
			restore_wait=30;
		}
	}

	// Use this for initialization
	public void Start()
	{
		
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (QuabeviaTapjoy.GetPointsSuccess())
		{
			Score.AddScoreBuy(QuabeviaTapjoy.GetCoin());
			
			Debug.Log("tapjoy coin : "+ QuabeviaTapjoy.GetCoin());
			
			Save();
			
			// The points are reset after crediting so the next frame does not credit them again.
			QuabeviaTapjoy.Reset();
		}
		
		time_inter+=Time.deltaTime;
		
		if (time_inter>=60.0f)
		{
			// Resetting to 0 rather than subtracting 60 drops any overshoot, so saves come at
			// least 60 seconds apart.
			time_inter=0.0f;
			Save();
		}
		
		
		// Only on Android and only while the main game accepts input; Escape saves, restores the
		// system sleep timeout and quits.
		if (Application.platform == RuntimePlatform.Android && ProjManage.CheckMainGameInput()!=0)
		{
			if(Input.GetKey (KeyCode.Escape)==true)
			{
				Save();
				
				Screen.sleepTimeout = SleepTimeout.SystemSetting;
				Application.Quit();
				
			}
		}
	}

	public void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			Save();
			
		}
	}
	
	public void Save()
	{
		coin = Score.GetScore();
		coin_buy = Score.GetScoreBuy();
		exp = Exp.exp;
		exp_max = Exp.exp_max;
		level = Exp.level;
		level_up_bonus_num = Exp.exp_bonus_num;
		
		if(VacumBtn.GetVacumFlag())	vacum_on = 1;
		else	vacum_on = 0;
		vacum_state = VacumBtn.GetState();
		vacum_time = (int)(VacumBtn.GetVacumTime());
		
		
		// Stamping the time on every save makes the next BackGroundRegen count only the time since
		// this save.
		SaveDateTime();
		
		playtime_real = PlayTime.cnt;
		playtime = PlayTime.scnt;
		
		use_mdl_cnt = Score.use_mdl_cnt;
		plus_medal_cnt = Score.plus_medal_cnt;
		lost_mdl_cnt = LostMedal.lost_mdl_cnt;
		bonus1 = Score.bonus1;
		bonus2 = Score.bonus2;
		bonus3 = Score.bonus3;
		exp1 = Score.exp1;
		exp2 = Score.exp2;
		exp3 = Score.exp3;
		
		tower1 = Score.tower1;
		tower2 = Score.tower2;
		
		FileManager file = gameObject.GetComponent(typeof(FileManager)) as FileManager;
		file.Save();
	}

	public void Load()
	{
		FileManager file = gameObject.GetComponent(typeof(FileManager)) as FileManager;
		file.Load();
		
		if(file.CheckLoadErr() != 0)
		{
			Debug.Log("file load error");
			
			// Clear resets the statics to defaults and also pushes them into Score and Exp, so
			// Awake's copies then carry the defaults.
			Clear();
			return;
		}
		
		Debug.Log(save_flg);
		Debug.Log("load success");

	}
	

	public void Clear()
	{
		// A paid build starts with 200 coins instead of 60; the regeneration cap is 60 in both
		// cases.
		if(ProjManage.paidflg == 1)
		{
			coin = 200;
			coin_max = 60;
		}
		else
		{
			coin = 60;
			coin_max = 60;
		}
		
		
		exp=0;
		exp_max = 10;
		level = 1;
		
		
		level_up_bonus_num = 0;
		vacum_on = 1;
		vacum_state = 0;
		vacum_time = 0;
		save_flg = 0;
		
		shop_info = 0;
		more_year=0;
		
		shop_sp1_year = 1;
		shop_sp1_month = 1;
		shop_sp1_day = 1;
		shop_sp1_hour = 0;
		shop_sp1_minute = 0;
		shop_sp2_year = 1;
		shop_sp2_month = 1;
		shop_sp2_day = 1;
		shop_sp2_hour = 0;
		shop_sp2_minute = 0;
		shop_sp3_year = 1;
		shop_sp3_month = 1;
		shop_sp3_day = 1;
		shop_sp3_hour = 0;
		shop_sp3_minute = 0;
		
		
		Score.SetScoreFree(coin);
		Exp.exp = exp;
		Exp.level = level;
		Exp.exp_max = exp_max;
		Exp.exp_bonus_num = level_up_bonus_num;
		
		// Stamping the current time means a new game regenerates nothing until time passes.
		System.DateTime dt = DateTime.Now;
		year = dt.Year;
		day_of_year = dt.DayOfYear;
		hour = dt.Hour;
		minute = dt.Minute;
		
		
		playtime = 0.0;
		playtime_real = 0.0;
		

		if(ProjManage.paidflg == 1)
		{
			ProjManage.removeAds = 1;
			QuabeviaAdManage.RemoveAd();
			QuabeviaAdManage.AllAdHide();
		}
	}
	
	/// <summary>
	/// Only tops up while under coin_max, and clamps the grant to the remaining room. For example,
	/// with 50 coins, a cap of 60 and 25 regenerated, only 10 are added. A zero or negative count,
	/// as when the clock has moved back, grants nothing. regen_num keeps the granted amount for
	/// GetRegenNum.
	/// </summary>
	public static void AddBackGroundCoin()
	{
		int pre_coin = Score.GetScore();
		
		if(Score.GetScore() < coin_max)
		{
			regen_num = BackGroundRegen();
			
			if(regen_num > 0 && coin_max - Score.GetScore() > 0)
			{
				if(regen_num > coin_max - Score.GetScore())regen_num = coin_max - Score.GetScore();
			}
			else	regen_num = 0;
			
			
			Score.AddScoreFree(regen_num);
			
			if(Score.GetScore() > coin_max)	Score.SetScoreFree(coin_max);
			
			Debug.Log("background coin : " + (Score.GetScore() - pre_coin));
		}
	}
	
	public static int BackGroundRegen()
	{
		// Sets the minutes per coin: 3 when prize effect 6 is at its maximum level, 5 when it is
		// at any lower level above 0, otherwise 8.
		int regen_flg = PrizeManage.CheckPrizeEffectNum(6);
		
		if(regen_flg >= PrizeManage.prize_level_max)	regen_minute = 3;
		else if(regen_flg > 0)	regen_minute = 5;
		else regen_minute = 8;
		
		DateTime dt = DateTime.Now;
		
		int cnt_sub;
		cnt_sub = 0;
		
		int value = 0;
		
		// Each unit's difference is divided separately with integer division, so negative terms
		// offset the larger unit. For example, from 10:50 to 11:10 on the same day at 5 minutes
		// per coin: 60 / 5 = 12, then -40 / 5 = -8, giving 4 coins for 20 minutes. A year counts
		// as 365 days.
		cnt_sub = dt.Year - year;
		value += cnt_sub*365*24*60/regen_minute;
		
		cnt_sub = dt.DayOfYear - day_of_year;
		value += cnt_sub*24*60/regen_minute;
		
		cnt_sub = dt.Hour - hour;
		value += cnt_sub*60/regen_minute;
		
		cnt_sub = dt.Minute - minute;
		value += cnt_sub/regen_minute;
		
		return value < coin_max ? value : coin_max;
	}

	public void OnApplicationQuit()
	{
		Debug.Log("quit save");
		Save();
		
	}
	
	public static void GameSave()
	{
		stateObj.Save();
	}
	
	public static void GameLoad()
	{
		stateObj.Load();
	}
	
	public static void AddCoinMax()
	{
		// Called from Exp's level bonus; each call raises the cap by 3.
		coin_max+=3;
	}
	
	public static int GetCoinMax()
	{
		return coin_max;
	}
	
	public static int CheckCoinPos()
	{
		// Returns the save flag, which Clear sets to 0.
		return save_flg;
	}
	
	public static int GetRegenNum()
	{
		return regen_num;
	}
	
	public static void SaveDateTime()
	{
		DateTime dt = DateTime.Now;
		
		year = dt.Year;
		day_of_year = dt.DayOfYear;
		hour = dt.Hour;
		minute = dt.Minute;
	}
	
	public static void DebugLog()
	{
		
		
		
		Debug.Log("more_year : "+ more_year);
		Debug.Log("more_month : "+ more_month);
		Debug.Log("more_day : "+ more_day);
		Debug.Log("more_hour : "+ more_hour);
		Debug.Log("more_minute : "+ more_minute);
		
		Debug.Log("shop_info : "+ shop_info);
		
		
		Debug.Log("level : "+ level);
		
		Debug.Log("exp : "+ exp);
		Debug.Log("exp_max : "+ exp_max);
		Debug.Log("coin : "+ coin);
		Debug.Log("coin_buy : "+ coin_buy);
		Debug.Log("coin_max : "+ coin_max);
		
		Debug.Log("level_up_bonus_num : "+ level_up_bonus_num);
		
		Debug.Log("vacum_on : "+ vacum_on);
		Debug.Log("vacum_state : "+ vacum_state);
		Debug.Log("vacum_time : "+ vacum_time);
		
		
		Debug.Log("year : "+ year);
		Debug.Log("day_of_year : "+ day_of_year);
		Debug.Log("hour : "+ hour);
		Debug.Log("minute : "+ minute);
		
	}
}
