/*
 * Spawns a timed stream of medal prefabs. A table type picks a weighted roulette of medal kinds
 * and a medal count. Update then calls CoinShowerExe, which on each pass rolls some medals, takes
 * them off medal_shower and instantiates them either behind the field or, for jackpot and tsunami
 * showers, at fixed side slots with a throw. A fever table also caps the shower by summed rate
 * points, and a super jackpot first counts its total up on a NumberTex display. When medal_shower
 * runs out the object destroys its counter and itself, and jackpots report to
 * StageManage.JackPotEnd.
 */
using System;
using UnityEngine;

[Serializable]
public class CoinShower : MonoBehaviour
{
	public static CoinShower Instance;
	/// <summary>
	/// Number of live instances: raised in Awake, lowered in OnDestroy and held at zero or above.
	/// </summary>
	public static int Count;
	public int medal_shower;
	public int medal_num;
	public int medal_maketim;
	public int fever_sndtim;
	public int medal_samenum;
	public int jackpot_flg;
	public int medal_sumrate;
	public int medal_ratemax;
	public int rateflg;
	public int table_type;
	/// <summary>
	/// Rate points for medal kinds 0 to 3, filled by RatePointTblMake and read only while rateflg
	/// is 1.
	/// </summary>
	float[] ratepnt_tbl;
	/// <summary>
	/// Roulette pairs of medal kind and percent weight, set by the Set...Table methods; GetRoulette
	/// walks it two entries at a time.
	/// </summary>
	float[] table;
	/// <summary>
	/// Set during a pass to the tower kind (4 or 5) last spawned, so that a second tower roll in
	/// the same pass is retried once.
	/// </summary>
	int choice_work;
	public Item_Medal medal_porn;
	public Item_Medal medal_knight;
	public Item_Medal medal_bishop;
	public Item_Medal medal_hero;
	public Item_Medal medal_tower5;
	public Item_Medal medal_tower10;
	public int state;
	float se_wait;
	public NumberTex jackpot_num;
	NumberTex jackpot_prefab;
	float jack_countup;
	float wait;
	/// <summary>
	/// Twelve fixed jackpot spawn points picked by GetCoinPos: the first six sit at positive x, and
	/// the last six mirror them at negative x.
	/// </summary>
	Vector3 coin_tbl1 = new Vector3(6.0f,10.0f,5.0f);
	Vector3 coin_tbl2 = new Vector3(5.0f,10.0f,5.0f);
	Vector3 coin_tbl3 = new Vector3(4.0f,10.0f,5.0f);
	Vector3 coin_tbl4 = new Vector3(6.0f,8.0f,5.0f);
	Vector3 coin_tbl5 = new Vector3(5.0f,8.0f,5.0f);
	Vector3 coin_tbl6 = new Vector3(4.0f,8.0f,5.0f);
	Vector3 coin_tbl7 = new Vector3(-6.0f,10.0f,5.0f);
	Vector3 coin_tbl8 = new Vector3(-5.0f,10.0f,5.0f);
	Vector3 coin_tbl9 = new Vector3(-4.0f,10.0f,5.0f);
	Vector3 coin_tbl10 = new Vector3(-6.0f,8.0f,5.0f);
	Vector3 coin_tbl11 = new Vector3(-5.0f,8.0f,5.0f);
	Vector3 coin_tbl12 = new Vector3(-4.0f,8.0f,5.0f);
	/// <summary>
	/// Resets the counters, builds the rate table and creates the jackpot counter display near the
	/// top centre, with its offsets scaled by the DeviceInfo resolution factors.
	/// </summary>
	public new void Awake()
	{
		Instance = (CoinShower)gameObject.GetComponent(typeof(CoinShower));
		Count++;
		medal_num = 0;
		medal_maketim = 0;
		fever_sndtim = 0;
		medal_sumrate = 0;
		jackpot_flg = 0;
		state = 0;
		se_wait = 0;
		RatePointTblMake();
		Vector3 pos = new Vector3(0,0,0);
		jackpot_prefab = (NumberTex)Instantiate(jackpot_num,pos,Quaternion.identity);
		jackpot_prefab.FirstInit(4,0);
		jackpot_prefab.SetPutFlg(0);
		jackpot_prefab.SetNumSize(0.75f);
		jackpot_prefab.SetPosition((int)(Screen.width/2f-60*DeviceInfo.ResolutionWidth),(int)(28*DeviceInfo.ResolutionHeight));
	}
	public new void Start()
	{
		choice_work = 0;
		se_wait = 0;
	}
	public new void OnDestroy()
	{
		Instance = null;
		Count--;
		if( Count <= 0 )	Count = 0;
	}
	/// <summary>
	/// State 0 spawns medals. State 1, entered by SetSuperJackPot, counts the display up at 500 per
	/// second to medal_shower, so 1000 medals take two seconds. State 2 holds for one second and
	/// returns to 0, and state 3 does nothing.
	/// </summary>
	public new void Update()
	{
		switch( state ){
		case 0:
			CoinShowerExe();
			break;
		case 1:
			jackpot_prefab.SetPutFlg(1);
			jack_countup += 500*Time.deltaTime;
			if( jack_countup >= medal_shower ){
				jack_countup = medal_shower;
				wait = 0;
				state++;
			}
			jackpot_prefab.SetNumber((int)jack_countup);
			break;
		case 2:
			wait += Time.deltaTime;
			if( wait >= 1.0f )  state = 0;
			break;
		case 3:
			break;
		}
	}
	public virtual void CoinShowerExe()
	{
		// With jackpot_flg 0, spawning happens only every third call (counts 1 and 2 return, 3
		// proceeds); any jackpot or tsunami flag spawns on every call.
		medal_maketim++;
		if( medal_maketim <= 2 && jackpot_flg == 0 ) return;
		medal_maketim = 0;
		int i;
		int make_num;
		// Truncated Random.value times medal_samenum, which is 2 in every table, gives 0 or 1
		// medals per pass; the count is then clamped to what is left.
		make_num = (int)(UnityEngine.Random.value * medal_samenum);
		if( medal_shower - make_num < 0 ) make_num = medal_shower;
		medal_shower -= make_num;
		// The sound timer only advances on passes that spawn something.
		if( make_num > 0 )      SECtl();
		choice_work = 0;
		bool flg = false;
		for( i = 0; i < make_num;i++ ){
			int work = GetRoulette();
			// A second tower roll after a tower has already spawned this pass is discarded and
			// rolled again, but only once per pass.
			if( choice_work >= 4 && flg == false && work >= 4 ){
				flg = true;
				i--;
				continue;
			}
			// Fever rate cap: each medal adds its rate point. With ratemax 10 and a sum of 9, a
			// kind 3 roll adds 10, so the sum is clamped to 10 and no medal spawns; the next medal
			// then ends the shower.
			if( rateflg == 1 ){
				if( medal_sumrate == medal_ratemax ){
					medal_shower = 0;
					break;
				}
				medal_sumrate += (int)ratepnt_tbl[work];
				if( medal_sumrate > medal_ratemax ){
					medal_sumrate = medal_ratemax;
					continue;
				}
			}
			Vector3 pos = new Vector3(0,0,0);
			if( jackpot_flg != 0 )
				pos = GetCoinPos();
			else
				pos = GetCoinPosBack();
			Item_Medal medal_set = null;
			switch( work ){
			case 0:
				medal_set = (Item_Medal)Instantiate(medal_porn,pos,Quaternion.identity);
				break;
			case 1:
				medal_set = (Item_Medal)Instantiate(medal_knight,pos,Quaternion.identity);
				break;
			case 2:
				medal_set = (Item_Medal)Instantiate(medal_bishop,pos,Quaternion.identity);
				break;
			case 3:
				medal_set = (Item_Medal)Instantiate(medal_hero,pos,Quaternion.identity);
				break;
			case 4:
				medal_set = (Item_Medal)Instantiate(medal_tower5,pos,Quaternion.identity);
				choice_work = work;
				break;
			case 5:
				medal_set = (Item_Medal)Instantiate(medal_tower10,pos,Quaternion.identity);
				choice_work = work;
				break;
			}
			// Jackpot medals are thrown back in z by -0.2 to -0.04, and sideways toward the
			// centre, away from the side they spawned on.
			if( jackpot_flg != 0 ){
				Vector3 throw_vec = new Vector3(0,0,-0.2f+UnityEngine.Random.value*0.16f);
				if( pos.x > 0 )
					throw_vec.x = -0.05f-UnityEngine.Random.value*0.12f;
				else
					throw_vec.x = 0.05f+UnityEngine.Random.value*0.12f;
				medal_set.MedalShower(throw_vec);
			}
		}
		// Only a super jackpot shows the counter, and only while ProjManage.CheckMainGameInput
		// returns nonzero. It shows the remaining rate points when capped, otherwise the remaining
		// medals.
		if( jackpot_flg == 2 ){
			if( ProjManage.CheckMainGameInput() != 0 )
				jackpot_prefab.SetPutFlg(1);
			else
				jackpot_prefab.SetPutFlg(0);
			if( rateflg == 1 )
				jackpot_prefab.SetNumber(medal_ratemax - medal_sumrate);
			else
				jackpot_prefab.SetNumber(medal_shower);
		}
		// Tsunami showers (flag -1) and plain showers end without calling JackPotEnd.
		if( medal_shower <= 0 ){
			if( jackpot_flg >= 1 )
				StageManage.JackPotEnd();
			Destroy(jackpot_prefab.gameObject);
			Destroy(gameObject);
		}
	}
	public virtual Vector3 GetCoinPosBack()
	{
		Vector3 pos = new Vector3((UnityEngine.Random.value-0.5f)*3.0f,10+UnityEngine.Random.value*2,13.0f);
		return pos;
	}
	/// <summary>
	/// The slot is medal_shower mod 6, plus 6 when the count is odd, so even counts use right-side
	/// points and odd counts use left-side ones. A count of 7 gives 1, plus 6, slot 7, which is
	/// coin_tbl8 at (-5,10,5); a count of 8 gives slot 2, coin_tbl3.
	/// </summary>
	public virtual Vector3 GetCoinPos()
	{
		Vector3 pos = new Vector3(0,0,0);
		int slot;
		slot = medal_shower%6;
		if(( medal_shower & 0x01 ) != 0 )	slot+=6;
		switch( slot ){
		case 0:
			pos = coin_tbl1;
			break;
		case 1:
			pos = coin_tbl2;
			break;
		case 2:
			pos = coin_tbl3;
			break;
		case 3:
			pos = coin_tbl4;
			break;
		case 4:
			pos = coin_tbl5;
			break;
		case 5:
			pos = coin_tbl6;
			break;
		case 6:
			pos = coin_tbl7;
			break;
		case 7:
			pos = coin_tbl8;
			break;
		case 8:
			pos = coin_tbl9;
			break;
		case 9:
			pos = coin_tbl10;
			break;
		case 10:
			pos = coin_tbl11;
			break;
		case 11:
			pos = coin_tbl12;
			break;
		}
		return pos;
	}
	/// <summary>
	/// Draws a point in 0..100 and returns the kind whose cumulative weight first reaches it. For
	/// the level 1 table with point 95, the sum passes 72, 91.5, 91.9975 and 92, then stops at 100,
	/// giving kind 4. If no cumulative weight reaches the point, the result stays 0.
	/// </summary>
	public virtual int GetRoulette()
	{
		int ret = 0;
		float work = 0;
		int cnt;
		float set_point;
		cnt = table.Length/2;
		set_point = UnityEngine.Random.value*100.0f;
		for( int i = 0; i < cnt;i++ ){
			work += table[i*2+1];
			if( work >= set_point ){
				ret = (int)table[i*2];
				break;
			}
		}
		return ret;
	}
	/// <summary>
	/// Only type 4, the fever table, turns on the rate cap; types 0 and 1 share the level 1 table.
	/// </summary>
	public virtual void SetTableType(int val)
	{
		table_type = val;
		rateflg = 0;
		switch( table_type ){
		case 0:
		case 1:
			SetLevel1Table();
			break;
		case 2:
			SetLevel2Table();
			break;
		case 3:
			SetLevel3Table();
			break;
		case 4:
			SetFeverTable();
			rateflg = 1;
			break;
		case 5:
			SetTunamiTable();
			break;
		case 6:
			SetSideLevel1Table();
			break;
		case 7:
			SetSideLevel2Table();
			break;
		case 8:
			SetSideLevel3Table();
			break;
		}
	}
	/// <summary>
	/// The fever table sets no medal count, so StageManage.JackPot calls SetTableType(4) first and
	/// then this to supply medal_shower.
	/// </summary>
	public virtual void SetJackPot(int num,int ratemax)
	{
		jackpot_flg = 1;
		medal_shower = num;
		medal_ratemax = ratemax;
	}
	/// <summary>
	/// Same as SetJackPot, but flag 2 shows the live counter, and state 1 begins with the count-up.
	/// </summary>
	public virtual void SetSuperJackPot( int num,int ratemax )
	{
		jackpot_flg = 2;
		medal_shower = num;
		medal_ratemax = ratemax;
		state = 1;
	}
	public virtual void SetSideLevel1Table()
	{
		table = (new float[]{0,75.0f,1,19.5f,2,0.49f,3,0.01f,4,5});
		medal_shower = 2;
		medal_samenum = 2;
	}
	public virtual void SetSideLevel2Table()
	{
		table = (new float[]{0,65,1,21.0f,2,3.95f,3,0.05f,4,7.5f,5,2.5f});
		medal_shower = 3;
		medal_samenum = 2;
	}
	public virtual void SetSideLevel3Table()
	{
		table = (new float[]{0,56,1,22.0f,2,(7.5f),3,(0.5f),4,(10.0f),5,4.0f});
		medal_shower = 4;
		medal_samenum = 2;
	}
	/// <summary>
	/// Main-field tables add PrizeManage.GetMedalBonus to their base count, while the side tables
	/// use fixed counts.
	/// </summary>
	public virtual void SetLevel1Table()
	{
		table = (new float[]{0,72,1,19.5f,2,(0.4975f),3,(0.0025f),4,8});
		medal_shower = 2 + PrizeManage.GetMedalBonus();
		medal_samenum = 2;
	}
	public virtual void SetLevel2Table()
	{
		table = (new float[]{0,61,1,21.0f,2,3.99f,3,0.01f,4,10,5,4});
		medal_shower = 3 + PrizeManage.GetMedalBonus();
		medal_samenum = 2;
	}
	public virtual void SetLevel3Table()
	{
		table = (new float[]{0,52,1,23.0f,2,7.9f,3,0.1f,4,15,5,7});
		medal_shower = 4 + PrizeManage.GetMedalBonus();
		medal_samenum = 2;
	}
	public virtual void SetFeverTable()
	{
		table = (new float[]{0,80,1,19.5f,2,(0.4975f),3,(0.0025f)});
		medal_samenum = 2;
	}
	/// <summary>
	/// Spawns only kind 0 medals, with the count set by Exp.level bracket; level 25 gives 15. Flag
	/// -1 spawns on every pass from the fixed slots with a throw, but skips the counter and
	/// JackPotEnd.
	/// </summary>
	public virtual void SetTunamiTable()
	{
		table = (new float[]{0,100});
		if( Exp.level <= 10 ){
			medal_shower = 10 ;
		}else if( Exp.level <= 20 ){
			medal_shower = 12 ;
		}else if( Exp.level <= 30 ){
			medal_shower = 15 ;
		}else if( Exp.level <= 40 ){
			medal_shower = 17 ;
		}else {
			medal_shower = 20 ;
		}
		medal_samenum = 2;
		jackpot_flg = -1;
	}
	public virtual void RatePointTblMake()
	{
		ratepnt_tbl = (new float[]{(1.0f),(2.0f),(3.0f),10.0f});
	}
	/// <summary>
	/// se_wait sums the frame times of spawning passes and plays the shower sound once 1.5 seconds
	/// have built up.
	/// </summary>
	public virtual void SECtl()
	{
		se_wait += Time.deltaTime;
		if( se_wait >= 1.5 ){
			MedalSound.CoinShowerSe();
			se_wait = 0;
		}
	}
}
