/*
 * Scene-wide static hub for the medal field. It tracks up to tunami_max live tsunamis in
 * tunami_prog plus a stock of pending ones, creates CoinShower objects for table-based showers and
 * jackpots, and runs its own drip of medals. Update feeds the drip each frame and releases one
 * stocked tsunami when none is active and fever time is off. The static methods reach the instance
 * through myObj, which is set in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class StageManage : MonoBehaviour
{
	public static int tunami_max = 5;
	public Tunami tunami_prefab;
	/// <summary>
	/// Slots for live tsunamis; TunamiEnd clears an entry using the tunami_no given at spawn.
	/// </summary>
	public static Tunami[] tunami_prog;
	public static int tunami_stock;
	public static int allmedal = 40;
	public static new StageManage myObj;

	/***** メンバ var ******/
	int coin_set = 0;
	int medal_shower = 20;
	int medal_num;
	int medal_maketim;
	int fever_sndtim;
	public new Transform medal;
	public CoinShower coinshower_pre;
	public static int jackpot_end;

	public new void Awake()
	{
		myObj = (StageManage)gameObject.GetComponent(typeof(StageManage));
	}
	public new void Start()
	{
		tunami_prog = new Tunami[tunami_max];
		int cnt;
		for( cnt = 0;cnt < tunami_max;cnt++ ){
			tunami_prog[cnt] = null;
		}
		coin_set = 0;
		medal_maketim = 0;
		fever_sndtim = 0;
	}
	public new void OnDestroy()
	{
		tunami_prog = null;
	}
	public new void Update()
	{
		// A return of 1 means the drip has run out, so it is switched off until MedalShower turns
		// it on again.
		if( MedalMake() == 1 )	coin_set = 0;
		if( tunami_stock >= 1 && CheckTunami() == 0  &&  BattleManage.ChkFeverTime() == 0 ){
			TunamiPlay();
			tunami_stock--;
		}
	}
	public static void TunamiPlay()
	{
		Item_Medal[] medals = null;
		medals = (Item_Medal[])FindObjectsOfType(typeof(Item_Medal));
		// allmedal records how many Item_Medal objects exist when the tsunami starts.
		allmedal = medals.Length;
		MedalSound.PowerOfSea();
		PopUpManage2.CreatePopUp(7);//津波
		// During fever the tsunami is only put back in stock for later, after its sound and popup
		// have already played.
		if( BattleManage.ChkFeverTime() != 0 ){
			tunami_stock++;
			return;
		}
		Vector3 pos = new Vector3(0,0,0);
		int cnt;
		// Takes the first free slot; if all slots are full, no tsunami is created.
		for( cnt = 0; cnt < tunami_max;cnt++ ){
			if( tunami_prog[cnt] == null && myObj.tunami_prefab != null ){
				tunami_prog[cnt] = (Tunami)Instantiate(myObj.tunami_prefab,pos,Quaternion.identity);
				tunami_prog[cnt].tunami_no = cnt;
				break;
			}
		}
	}
	public static void TunamiFever( int f )
	{
		Vector3 pos = new Vector3(0,0,0);
		int cnt;
		for( cnt = 0; cnt < tunami_max;cnt++ ){
			if( tunami_prog[cnt] == null && myObj.tunami_prefab != null ){
				tunami_prog[cnt] = (Tunami)Instantiate(myObj.tunami_prefab,pos,Quaternion.identity);
				tunami_prog[cnt].tunami_no = cnt;
				tunami_prog[cnt].SetFever(f);
				break;
			}
		}
	}
	public static int TunamiColli( float z )
	{
		int ret = 0;
		if( tunami_prog != null ){
			int cnt;
			for( cnt = 0;cnt < tunami_max;cnt++ ){
				// Unity's object test treats destroyed tsunamis as absent. The first nonzero
				// collision result wins, and 0 means no hit.
				if( tunami_prog[cnt] ){
					int res = tunami_prog[cnt].TunamiColliCheck( z );
					if( res != 0 ){
						ret = res;
						break;
					}
				}
			}
		}
		return ret;
	}
	public static void TunamiEnd( int no )
	{
		tunami_prog[no] = null;
	}
	public static int CheckTunami()
	{
		int ret = 0;
		if( tunami_prog != null ){
			int cnt;
			for( cnt = 0;cnt < tunami_max;cnt++ ){
				if( tunami_prog[cnt] ){
					ret = 1;
					break;
				}
			}
		}
		return ret;
	}
	public static void CoinShower( int val )//種類
	{
		MonoBehaviour.print("coin shower : " + val);
		Vector3 pos = new Vector3(0,0,0);
		CoinShower coinshw;
		coinshw = null;
		if( myObj.coinshower_pre != null ){
			coinshw = Instantiate<CoinShower>(myObj.coinshower_pre);
			coinshw.transform.position = pos;
			coinshw.gameObject.SetActive(true);
			coinshw.SetTableType( val );
		}
	}
	/// <summary>
	/// The rate cap equals the medal count, so a fever jackpot of num stops at num rate points or
	/// num medals, whichever comes first.
	/// </summary>
	public static void JackPot( int num )
	{
		jackpot_end = 0;
		Vector3 pos = new Vector3(0,0,0);
		CoinShower coinshw;
		coinshw = null;
		if( myObj.coinshower_pre != null ){
			coinshw = Instantiate<CoinShower>(myObj.coinshower_pre);
			coinshw.transform.position = pos;
			coinshw.gameObject.SetActive(true);
			coinshw.SetTableType(4);
			coinshw.SetJackPot( num,num );
		}
	}
	/// <summary>
	/// jackpot_end is reset here and set to 1 by JackPotEnd when the CoinShower runs out.
	/// </summary>
	public static void SuperJackPot( int num )
	{
		jackpot_end = 0;
		Vector3 pos = new Vector3(0,0,0);
		CoinShower coinshw;
		coinshw = null;
		if( myObj.coinshower_pre != null ){
			coinshw = Instantiate<CoinShower>(myObj.coinshower_pre);
			coinshw.transform.position = pos;
			coinshw.gameObject.SetActive(true);
			coinshw.SetTableType(4);
			coinshw.SetSuperJackPot( num,num );
		}
	}
	/***** public メソッド ******/
	public static void MedalShower( int shower_num ) 
	{
		// Turns the drip on and adds to what is left; with 0 left, passing 10 gives 10 more
		// medals.
		myObj.coin_set = 1;
		myObj.medal_shower += shower_num;
	}
	public virtual int MedalMake()
	{
		int ret;
		if( coin_set == 0 ){
			medal_maketim = 0;
			fever_sndtim = 0;
			return 0;
		}
		// Runs every third frame while the drip is on. Each run drops 0 or 1 medal (truncated
		// Random.value times 2) behind the field, in the same area as CoinShower.GetCoinPosBack.
		medal_maketim++;
		if( medal_maketim <= 2 ){
			return 0;
		}
		medal_maketim = 0;
		int medal_make;
		medal_make= (int)(UnityEngine.Random.value*2);
		medal_shower = medal_shower - medal_make;
		int cnt;
		for( cnt=0;cnt < medal_make;cnt++ ){
			Vector3 pos = new Vector3((UnityEngine.Random.value-0.5f)*3.0f,10+UnityEngine.Random.value*2,13.0f);
			if( medal != null ){
				Transform trans;
				trans = Instantiate<Transform>(medal);
				trans.position = pos;
			}
		}
		// fever_sndtim counts runs, so the sound plays every second run.
		fever_sndtim ++;
		if( fever_sndtim >= 2.0f ){
			fever_sndtim = 0;
			MedalSound.CoinGets();
		}
		// medal_num is never assigned in this class and stays 0, so the drip reports done once
		// medal_shower is 0 or below.
		if( medal_num >= medal_shower ){
			ret = 1;
		}else{
			ret = 0;
		}
		return ret;
	}
	public static void JackPotEnd()
	{
		jackpot_end = 1;
	}
}
