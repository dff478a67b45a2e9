/*
 * Runs a battle as a per-frame state machine: spawn an enemy, wait for it to die, show the winner
 * popup, pay a jackpot, play a series of tsunami waves, then stage a revive and spawn the next
 * enemy. Progress is kept in static fields so other scripts can drive it through the static
 * methods (Damage, Dead, OrbCount, FeverTunamiEnd). Most steps advance with state++, so the order
 * of the STATE_ constants is the order of play. Start must run first, since it sets myObj and most
 * static methods read myObj without a null check.
 */
using UnityEngine;

[System.Serializable]
public class BattleManage : MonoBehaviour
{
	/// <summary>
	/// Update mostly moves on with state++, so each constant's successor is the next value;
	/// ChkFeverTime treats anything above STATE_ENEMY as fever time.
	/// </summary>
	const int STATE_START			= 0;
	const int STATE_ENEMY			= 1;
	const int STATE_WINNER			= 2;
	const int STATE_WIN				= 3;
	const int STATE_JACKPOT			= 4;
	const int STATE_JACKPOT_WAIT	= 5;
	const int STATE_GAME_OVER		= 6;
	const int STATE_REVIVE			= 7;
	const int STATE_REVIVE_WAIT		= 8;
	const int STATE_FEVER_END		= 9;

	public BattleEnemy[] enemy_prefab;
	[System.NonSerialized]
	public static int EnemyTypeMax = 5;
	[System.NonSerialized]
	public static int EnemyLevelMax = 99;
	private GameObject enemylocator;
	private BattleEnemy EnemyObj;
	private BattleBack btlBack;
	[System.NonSerialized]
	public static BattleManage myObj;
	[System.NonSerialized]
	public static int EnemyDeadCount, EnemyType, EnemyHpMax, EnemyHp, EnemyDead, EnemyLevel = 1;
	[System.NonSerialized]
	public static int JackPotCount, SuperJackPotCount, SuperJackPotNum, OrbNum;
	public Transform orb_prefab;
	[System.NonSerialized]
	public static int state;
	[System.NonSerialized]
	public static int tunami_state, tunami_cnt;
	/// <summary>
	/// Number of tsunami waves for each enemy type, indexed by EnemyType, so it needs at least
	/// EnemyTypeMax entries; for example, type 3 gets 2 waves.
	/// </summary>
	private int[] EnemyTunamiNumTbl = new int[5] { 1, 1, 2, 2 ,3};		// テーブル化
	private int tunami_end = 0;
	private float wait_tim;		// ウエイト用のタイマー

	public virtual void Awake()
	{
		enemylocator = GameObject.Find("enemy_ship_locater");

		btlBack = this.gameObject.GetComponent(typeof(BattleBack)) as BattleBack;
	}

	public virtual void Start()
	{
		myObj = this.gameObject.GetComponent(typeof(BattleManage)) as BattleManage;

		//状態遷移初期化
		if (StateSystem.save_flg == 0 || state == STATE_ENEMY)
		{
			state = STATE_START;
			tunami_state = 0;
			tunami_cnt = 0;
			tunami_end = 0;
		}

		switch (state)
		{
			case STATE_WINNER:

				//ノーデスで勝ち
				MedalSound.FeverBGMReq();
				BattlePopup.Winner();

				Debug.Log("god win");
				break;

			case STATE_WIN:
				break;

			case STATE_JACKPOT:
			case STATE_JACKPOT_WAIT:
				//battle_back.js  /Fever()で秘密の部屋（仮）が開かないので、ここから呼ぶ 

				MedalSound.FeverBGMReq();

				GameUI.Fever();
				// A wave that was waiting to finish (1) moves to counting (2), so the interrupted
				// wave counts as done on resume.
				if (tunami_state == 1)
				{
					tunami_state = 2;
				}
				break;


			case STATE_GAME_OVER:
				break;

			case STATE_REVIVE:
				btlBack.GodRevive();
				break;
		}

		// Negative values and values of STATE_FEVER_END or above become STATE_FEVER_END, so the
		// first Update spawns the next enemy.
		if (state < STATE_START || state >= STATE_FEVER_END)
		{
			state = STATE_FEVER_END;
		}


		Debug.Log("battle state : " + state);

	}

	public virtual void Update()
	{
		switch (state)
		{
			case STATE_START:
				EnemyMake();
				state++;
				break;

			case STATE_ENEMY:
				// Dead() clears EnemyObj, so a null here means the enemy was killed.
				if (myObj.EnemyObj == null)
				{
					MedalSound.FeverBGMReq();

					BattlePopup.Winner();
					Exp.SetPool();
					state++;
				}
				break;

			case STATE_WINNER:
				if (BattlePopup.CheckEnd_Winner() != 0)
				{
					wait_tim = 0;
					state++;
				}
				break;

			case STATE_WIN:
				wait_tim += Time.deltaTime;
				if (wait_tim >= 2.0f)
				{
					SetFeverMode();
					state++;
				}
				break;

			case STATE_JACKPOT:
				// The jackpot ends when CoinShower.Count reaches zero, or when
				// StageManage.jackpot_end has already been set.
				if (IsCoinShower())
				{
					StageManage.jackpot_end = 1;
				}

				if (StageManage.jackpot_end == 1)
				{
					Debug.Log("jackpot end");
					state++;
				}

				TunamiProg();
				break;

			case STATE_JACKPOT_WAIT:
				if (tunami_end == 1)
				{
					if (CheckOrbZeus() != 0)
					{
						BattlePopup.JackpotEnd();
					}
					else
					{
						BattlePopup.GodSlayerEnd();
					}

					// At the last enemy type (EnemyType 4 with a max of 5), an orb spawns while
					// fewer than 3 have been collected; at 3 or more the orb count resets and,
					// unless the debug reset type says otherwise, all prizes are reset.
					if (EnemyType + 1 >= EnemyTypeMax && OrbNum < 3)
					{	//エネミーの材質がEnemyTypeMaxの上限値をこえていないか確認のため
						OrbMake();
					}
					else if (EnemyType + 1 >= EnemyTypeMax && OrbNum >= 3)
					{
						OrbNum = 0;
						if (!DebugGame.GetGameResetType())
						{
							PrizeManage.ItemAllReset();
							PrizeManage.SetPrizeEffectAll();
							var text = "Your prize has been reset.";
							AndroidMesWindow.SetMessage(string.Empty, text);
							Debug.Log(text);
						}
					}

					wait_tim = 0;
					state++;
				}

				TunamiProg();
				break;

			case STATE_GAME_OVER:
				wait_tim += Time.deltaTime;
				// After 8 seconds in this state the revive plays; STATE_REVIVE then waits for it
				// to finish.
				if (wait_tim >= 8.0f)
				{
					MedalSound.BGMReq();
					btlBack.GodRevive();
					state++;
				}
				break;

			case STATE_REVIVE:
				if(btlBack.CheckEndGodRevive() != 0)
				{
					wait_tim = 0;
					state++;
				}
				break;

			case STATE_REVIVE_WAIT:
				wait_tim += Time.deltaTime;
				if (wait_tim >= 2.0f)
				{				
					state++;
				}
				break;

			case STATE_FEVER_END:
				// Releases the experience pool, spawns the next enemy, and loops back to
				// STATE_ENEMY.
				Exp.PoolRelease();
				EnemyMake2();
				state = STATE_ENEMY;
				break;
		}
	}
	
	public virtual void EnemyMake()
	{
		Vector3 pos = new Vector3(0, 0, 0);


		// A saved fight resumes only if its HP is nonzero; otherwise a fresh type-0 enemy is made
		// and its HP is copied into the static fields.
		if(StateSystem.save_flg == 1 && EnemyHp != 0)
		{
			EnemyObj = Instantiate(myObj.enemy_prefab[EnemyType], pos, Quaternion.identity) as BattleEnemy;
			EnemyObj.transform.parent = enemylocator.transform;
			EnemyObj.transform.localPosition = new Vector3(0, 0, 0);
			EnemyObj.transform.localEulerAngles = new Vector3(0, 0, 0);
			EnemyObj.transform.localScale = new Vector3(1, 1, 1);
			EnemyObj.gameObject.SetActive(true);

			EnemyObj.SetType(EnemyType, EnemyLevel);

			EnemyObj.SetHp(EnemyHp);
			EnemyObj.SetHpMax(EnemyHpMax);
			
			MedalSound.StageStartSe(EnemyType);
		}
		else
		{
			EnemyObj = Instantiate(myObj.enemy_prefab[0], pos, Quaternion.identity) as BattleEnemy;
			EnemyObj.transform.parent = enemylocator.transform;
			EnemyObj.transform.localPosition = new Vector3(0, 0, 0);
			EnemyObj.transform.localEulerAngles = new Vector3(0, 0, 0);
			EnemyObj.transform.localScale = new Vector3(1, 1, 1);
			EnemyObj.gameObject.SetActive(true);

			EnemyObj.SetType(0, EnemyLevel);
			
			EnemyType = 0;
			// Reading the values back keeps the static copies in step with the new enemy's own HP.
			EnemyHp = myObj.EnemyObj.GetHp();
			EnemyHpMax = EnemyObj.GetHpMax();
			EnemyDead = 0;
		}
		
		EnemyObj.EnemyStart();
	}

	public virtual void EnemyMake2()
	{
		btlBack.fever_flg = 0;

		// For example, EnemyType 4 becomes 5, which is at least 5, so the type wraps to 0 and the
		// level rises, capped at EnemyLevelMax (99).
		EnemyType++;
		if (EnemyType >= EnemyTypeMax)
		{
			EnemyLevel++;
			if (EnemyLevel >= EnemyLevelMax)
			{
				EnemyLevel = EnemyLevelMax;
			}

			EnemyType = 0;

			PocTapjoy.EventEnemyLoop(EnemyLevel);
		}

		

		Vector3 pos = new Vector3(0, 0, 0);
		EnemyObj = Instantiate(myObj.enemy_prefab[EnemyType], pos, Quaternion.identity) as BattleEnemy;
		EnemyObj.transform.parent = enemylocator.transform;
		EnemyObj.transform.localPosition = new Vector3(0, 0, 0);
		EnemyObj.transform.localEulerAngles = new Vector3(0, 0, 0);
		EnemyObj.transform.localScale = new Vector3(1, 1, 1);
		EnemyObj.gameObject.SetActive(true);

		EnemyObj.SetType(EnemyType, EnemyLevel);
		EnemyObj.EnemyStart();		// このタイミングでEnemyOb.SetType()でないと、気～ぬ～しの行動パターンが初期化されない
		EnemyHp = myObj.EnemyObj.GetHp();
		EnemyHpMax = EnemyObj.GetHpMax();
		EnemyDead = 0;

		MedalSound.StageStartSe(EnemyType);
	}

	public virtual void SetFeverMode()
	{
		if (CheckOrbZeus() != 0)
		{
			//jp
			float jp = SuperJackPotCount * 0.2f;

			if (jp >= 5000)
			{
				jp = 5000;
			}

			SuperJackPotNum++;
			PocTapjoy.JackpodCount(SuperJackPotNum);

			Debug.Log("jack pot " + jp);

			StageManage.SuperJackPot((int)jp);

			SuperJackPotCount = 0;
			JackPotCount = 0;

			BattlePopup.JackpotStart();
		}
		else
		{
			// The normal jackpot pays one per 5 hits using integer division, capped at 300; for
			// example, 1234 hits gives 246.
			int jp = JackPotCount / 5;

			if (jp >= 300)
			{
				jp = 300;
			}

			Debug.Log("jack pot " + jp);

			StageManage.JackPot(jp);
			JackPotCount = 0;

			BattlePopup.GodSlayerStart();
		}

		PeopleManage.AllDelete();
		btlBack.Fever();

		// Resetting these values makes TunamiProg start again at the first wave.
		tunami_state = 0;
		tunami_cnt = 0;
		tunami_end = 0;
	}

	public virtual void TunamiProg()
	{
		// Tsunami states: 0 requests a wave, 1 waits for FeverTunamiEnd to set 2, 2 counts the
		// wave, and 3 marks the sequence as finished. For example, with type 2 (2 waves): cnt 0
		// requests TunamiFever(0); after counting, cnt 1 meets 2-1 and requests TunamiFever(1);
		// the next count reaches 2 and moves to state 3.
		switch (tunami_state)
		{
			case 0:
				if (tunami_cnt >= EnemyTunamiNumTbl[EnemyType] - 1 && CheckOrbZeus() == 0)
				{
					StageManage.TunamiFever(1);
					Debug.Log("fever end");
				}
				else
				{
					StageManage.TunamiFever(0);
				}

				tunami_state++;
				break;

			case 1:
				break;

			case 2:
				tunami_cnt++;
				tunami_state = 0;
				if (tunami_cnt >= EnemyTunamiNumTbl[EnemyType] && CheckOrbZeus() == 0)
				{
					Debug.Log("enmy tunami");
					tunami_state = 3;
				}

				// When the super-jackpot condition holds, the wave count never ends the sequence,
				// so only jackpot_end stops it.
				if (StageManage.jackpot_end != 0)
				{
					tunami_state = 3;
				}

				break;

			case 3:
				tunami_end = 1;
				
				Debug.Log("tunami end : " + tunami_end);
				break;
		}
	}

	public virtual int CheckOrbZeus()
	{
		// Returns 1 only at the last enemy type with at least 3 orbs collected.
		if (OrbNum >= 3 && EnemyType + 1 >= EnemyTypeMax)
		{	//エネミーの材質がEnemyTypeMaxの上限値をこえていないか確認のため
			return 1;
		}
		return 0;
	}

	public virtual void OrbMake()
	{
		var pos = new Vector3(0, 8, 12);

		Instantiate(orb_prefab, pos, Quaternion.identity);		// ★orb出現
	}

	public virtual bool IsCoinShower()
	{
		int ret;

		if (CoinShower.Count == 0)
		{
			Debug.Log("coin shower none");
			ret = 1;
		}
		else
		{
			ret = 0;
		}

		return ret != 0;
	}

	public static void OutOrbMake()
	{
		if (myObj == null)
		{
			return;
		}

		myObj.OrbMake();


	}


	/// <summary>
	/// Always returns 0. Each call counts one hit toward both jackpot counters, whatever the value
	/// of dmg.
	/// </summary>
	public static int Damage(int dmg)
	{

		if (myObj.EnemyObj == null)
		{
			return 0;
		}

		myObj.EnemyObj.Damage(dmg);

		EnemyHp = myObj.EnemyObj.GetHp();

		JackPotCount ++;
		SuperJackPotCount ++;

		return 0;
	}

	public static int CheckDead()
	{
		if (myObj.EnemyObj == null)
		{
			return 1;
		}

		return myObj.EnemyObj.GetDeadFlg();
	}

	public static void Dead()
	{
		// Clearing EnemyObj lets STATE_ENEMY advance and makes CheckDead return 1.
		myObj.EnemyObj = null;
		EnemyDeadCount++;
		EnemyDead = 1;

		PocTapjoy.EventEnemyCount(EnemyDeadCount);
	}

	public static int CheckAtkArea(float x)
	{
		float atk;

		atk = GetAtkArea();

		// Returns 1 when x is at or beyond the attack area boundary.
		if (x < atk)
		{
			return 0;
		}

		return 1;
	}

	public static float GetAtkArea()
	{
		float atk;

		if (myObj.EnemyObj)
		{
			atk = myObj.EnemyObj.GetAtkArea();
		}
		else
		{
			// With no enemy, the boundary is half the screen width plus 10 units scaled by
			// DeviceInfo.ResolutionWidth.
			atk = Screen.width / 2f;
			atk += 10 * DeviceInfo.ResolutionWidth;
		}

		return atk;
	}

	public static void FeverTunamiEnd()
	{
		// Moves the tsunami from waiting (1) to counting (2).
		tunami_state = 2;
	}

	public static int ChkFeverTime()
	{
		// Returns 1 from STATE_WINNER onward, including the game-over and revive states.
		if (state > STATE_ENEMY)
		{
			return 1;
		}

		return 0;
	}

	public static void OrbCount()
	{
		OrbNum++;
	}

	public static int CheckEnemyDamage(int dmg)
	{
		if (!myObj.EnemyObj)
		{
			return 0;
		}

		return myObj.EnemyObj.CheckDamage(dmg);
	}

	public static void DebugLog()
	{
		Debug.Log("dead cnt : " + EnemyDeadCount);
		Debug.Log("type : " + EnemyType);
		Debug.Log("hp max : " + EnemyHpMax);
		Debug.Log("hp : " + EnemyHp);
		Debug.Log("dead : " + EnemyDead);
		Debug.Log("enemy level : " + EnemyLevel);
		Debug.Log("jack pot : " + JackPotCount);
		Debug.Log("super jack : " + SuperJackPotCount);
		Debug.Log("orb num : " + OrbNum);
		Debug.Log("state : " + state);
		Debug.Log("tunami_state : " + tunami_state);
		Debug.Log("tunami_cnt : " + tunami_cnt);
	}

	public static void DebugHP(int hp)
	{
		if (myObj.EnemyObj == null)
		{
			return;
		}

		myObj.EnemyObj.SetHp(hp);
		EnemyHp = hp;
	}

	public static void FourceSJackPod(int count)
	{
		// Pays a super jackpot directly, without touching the hit counters or SuperJackPotNum.
		StageManage.SuperJackPot(count);
	}

	public virtual void Main()
	{
	}
}
