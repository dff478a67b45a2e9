/*
 * Animates an experience bar. Incoming points raise a target, exp_next, and each frame CountExp
 * moves exp_now toward it by the step exp_vec. When exp_now reaches exp_max it rolls over into
 * LevelUp. While exp_poolflg is 1, points collect in exp_pool instead and are released once fever
 * time ends. After a level-up, a one-second wait fires one LevelUpBonus per level gained beyond
 * icon_idx. The statics are shared with StateSystem, which fills level, exp and exp_max on load
 * and reads them back on save.
 */
using UnityEngine;
using System;

public class Exp : MonoBehaviour
{
	[NonSerialized]
	public static int exp;
	[NonSerialized]
	public static float exp_now;
	[NonSerialized]
	public static float exp_next;
	[NonSerialized]
	public static float exp_countmax;
	[NonSerialized]
	public static float exp_vec;
	[NonSerialized]
	public static float exp_pool;
	[NonSerialized]
	public static int exp_poolflg = 0;
	[NonSerialized]
	public static int level;
	[NonSerialized]
	public static int exp_bonus_num;
	
	[NonSerialized]
	public static int exp_max = 10;
	int bonus_max = 5;
	
	GUIStyle expStyle = null;
	
	int level_max = 9999;
	
	
	
	Texture tex;
	
	float bonus_wait =1.0f;
	float bonus_wait_cnt;
	
	[NonSerialized]
	static int icon_idx;
	
	public void Awake ()
	{
		exp_now = 0;
		exp_next = 0;
		exp_countmax = 0;
		exp_vec = 0;
		exp_pool = 0;
		exp_poolflg = 0;
	}
	
	public void Start ()
	{
		tex = CommonObject.GetTexture();
		expStyle = CommonObject.GetGUIStyle();
		
		// Start runs after every Awake in the scene, so StateSystem has already copied the loaded
		// level here; bonuses count from this value.
		icon_idx = level;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		CountExp();
		
		if(bonus_wait_cnt > 0)
		{
			bonus_wait_cnt -= Time.deltaTime;
			if(bonus_wait_cnt <= 0)
			{
				// Several level-ups inside one wait are paid out together, one bonus per level.
				int bonus_cnt = level - icon_idx;
				for(int i = 0; i < bonus_cnt; i++)   LevelUpBonus();
			}
		}
		
		if(BattleManage.ChkFeverTime() == 0 && exp_poolflg == 1) PoolRelease();
	}
	
	
	public void LevelUpBonus()
	{
		// icon_idx is raised before the modulo, so going from icon_idx 4 to 5 gives 5 % 5 = 0 (the
		// wave) and from 1 to 2 gives case 2.
		icon_idx++;
		switch(icon_idx % bonus_max)
		{
			case 0:
			StageManage.TunamiPlay();
			break;
			
			case 1:
			PopUpManage2.CreatePopUp(12);
			PopUpManage2.CreatePopUp(11);
			StateSystem.AddCoinMax();
			break;
			
			case 2:
			PopUpManage2.CreatePopUp(10);
			MedalSound.BonusPrizeGet();
			for(int i = 0; i < PrizeManage.GetCreateGiftNum(); i++)	GetMedal.CreateItem();
			break;
			
			case 3:
			Wall.SetWall();
			break;
			
			case 4:
			ShootMedal.RapidFire();
			break;
		}
		
		SetIconNext();
	}
	
	public static void ExpCount(int cnt)
	{
		if(exp_poolflg == 0)
		{
			// exp_countmax follows exp_next, and CalcVec then clamps it to exp_max so the bar
			// stops at the rollover point.
			exp_next += cnt;
			exp_countmax = exp_next;
			CalcVec();
		}
		else if(exp_poolflg == 1)   exp_pool += cnt;
	}
	
	public static int GetExp()
	{
		return exp;
	}
	
	public static int GetExpMax()
	{
		return exp_max;
	}
	
	public static int GetLevel()
	{
		return level;
	}
	
	public static int GetIconIdx()
	{
		return icon_idx;
	}
	
	public static void SetPool()
	{
		exp_poolflg = 1;
		exp_pool = 0;
	}
	
	public static void PoolRelease()
	{
		// The flag is cleared first so that ExpCount adds the pooled points to exp_next rather
		// than back into the pool.
		exp_poolflg = 0;
		ExpCount((int)exp_pool);
		exp_pool = 0;
	}
	
	
	/// <summary>
	/// Spreads the remaining distance over 20 frames, with a floor of 0.05 per frame. For example,
	/// with exp_now 0, exp_next 12 and exp_max 10, countmax becomes 10 and the step is 10 / 20 =
	/// 0.5.
	/// </summary>
	public static void CalcVec()
	{
		float exp_wark;
		exp_wark = 0;
		
		exp_wark = exp_next - exp_now;
		if(exp_next > exp_max)
		{
			exp_countmax = exp_max;
			exp_wark = exp_max - exp_now;
		}
		
		exp_vec = exp_wark / 20;
		
		if(exp_vec <= 0.05f)	exp_vec = 0.05f;
	}
	
	public virtual void SetIconNext()
	{
	}
	
	public virtual void CountExp()
	{
		if(exp_vec > 0)
		{
			exp_now += exp_vec;
			
			if(exp_now >= exp_countmax)
			{
				exp_now = exp_countmax;
				
				if(exp_now >= exp_max)
				{
					// The overflow carries over. In the example above, 12 - 10 leaves 2, which
					// CalcVec then animates at a step of 2 / 20 = 0.1.
					exp_next -= exp_max;
					exp_now = 0;
					exp_vec = 0;
					LevelUp();
					
					if(exp_next > 0)
					{
						exp_countmax = exp_next;
						CalcVec();
					}
					else
					{
						exp_next = 0;
						exp_countmax = 0;
						exp_now = 0;
					}
				}
				else
				{
					// The target was reached below the maximum, so the bar stops here until
					// ExpCount adds more.
					exp_next = exp_now;
					exp_vec = 0;
				}
			}
		}
		
		
		exp = Mathf.FloorToInt(exp_now);
	}
	
	public virtual void LevelUp()
	{
		MedalSound.LevelUp();

		PopUpManage2.CreatePopUp(3);
		level++;
		if(level >= level_max)   level = level_max;
		QuabeviaTapjoy.SetUserLevel(level);
		
		exp = 0;
		// Each level needs 10 more points than the last, up to 10000.
		exp_max+=10;
		if(exp_max >= 10000)    exp_max = 10000;
		
		// Starts the one-second countdown in Update that pays out the level bonuses.
		bonus_wait_cnt = bonus_wait;
    }
}
