/*
 * Decides when to open an end-of-play store or ad and which ad ID to show, as a single registered
 * instance that other code reaches through static methods. Each frame while enabled, Update runs
 * three checks in a fixed order. chkGame opens a type 1 store after 300 counted medals. checkCoin
 * opens a type 0 store when the player has no medals left. chkShop refreshes the current ad ID
 * every 180 seconds until chkGame turns that refresh off. Each of them takes its ID from
 * getStoreCode, which picks between a purchase-based choice and a reward-ad choice.
 */
using UnityEngine;

public class AutoEndStore : MonoBehaviour 
{
	//このクラスはシングルトンステートです
	[System.NonSerialized]
	private static AutoEndStore instance;

	//アプリ起動時1回だけ有効を流す
	private bool 						enableflg;

	//リトライ時間
	private float						retryTime;

	//------------------------------------
	//
	//Results画面ストアオープン状態を管理する
	private int							storestate;

	//メダル切れ判定
	private int							coinstate;
	private float						cointime;
	private bool						coinenable;

	//ショップ広告の更新
	private int							shopstate;
	private float						shoptime;
	private bool						shopenable;

	//ゲーム中の判定
	private int							gamestate;
	private float						gametime;

	//開く広告ＩＤ
	private int							shopAdId;

	private int							maxcoinchoise;
	private int							mincoinchoise;


    /// <summary>
    /// Turning this off stops all three checks in Update; it does nothing until Awake has
    /// registered an instance.
    /// </summary>
    public static void Enable(bool flg)
    {
	    if(instance != null)
	    {
		    instance.enableflg = flg;
	    }
    }
    
    

	//開く広告IDを参照する
	public static int GetShopAds()
	{
		if(instance != null) {
			return instance.shopAdId;	
		}
		return 0;
	}

    /// <summary>
    /// Restarts the 180-second refresh countdown in chkShop and picks a new ad ID at once.
    /// </summary>
    public static void ShopReset()
    {
	    if(instance != null)
	    {
		    instance.shoptime = 0;
		    instance.shopAdId = instance.getStoreCode();
	    }
    }

	public void Awake()
	{
		if (instance == null)
		{
			instance = gameObject.GetComponent(typeof (AutoEndStore)) as AutoEndStore;
		}
		else
		{
			// A second instance destroys itself, and instance keeps the registered one.
			Destroy(this);
		}
	}


    public void Start()
    {
	    enableflg = true;

	    storestate = 0;
	    // Starting at 60 lets checkCoin leave state 0 on the first frame if the player already has
	    // no medals.
	    cointime = 60.0f;
	    coinstate = 0;
	    shopstate = 0;
	    gamestate = 0;
	    gametime = 0;
	    maxcoinchoise = 0;
	    mincoinchoise = 0;
		
	    shopAdId = 2;
	    // Start is the only place here that sets shopenable back to true after chkGame clears it.
	    shopenable = true;
	    coinenable = true;
    }

	public void Update()
	{
		if(false == enableflg) return;
		
		//ゲーム終了時の処理
		//実行していいかどうか判定して実行対象があれば実行
		chkGame();
		checkCoin();
		chkShop();
	}
	
    //リトライ状態の判定
    public bool checkRetry()
    {
	    // Counts retryTime down by frame time and clamps it at 0, so this returns true from the
	    // frame it runs out onward.
	    retryTime-= Time.deltaTime;
	    if(retryTime <= 0){
		    retryTime=0;
	    }

			return (retryTime==0)?true:false;
    }

	//ストアが開くか指定して確認する
	public bool StoreOpen(int code, int type)
	{
		PlayEndStore.StoreOpen(code,type);
		// True unless PlayEndStore reports that no store opened after the request.
		return (PlayEndStore.IsNoStoreOpen() == false)?true:false;
	}

	//メダルが無くなったらストアを開く
	public void checkCoin()
	{
		if(false == coinenable) return;

		// State 0 waits until at least 60 seconds have passed and total medals are 0 or less, then
		// moves to state 1. State 1 waits 2 more seconds, then opens the store and goes back to
		// state 0 with the timer at 0. If medals stay at zero, a store opens about every 62
		// seconds.
		switch(coinstate)
		{
			case 0:
				cointime += Time.deltaTime;
				if(cointime >= 60.0f && Score.GetTotalScore() <= 0)
				{
					gametime = 0;
					cointime = 0;
					coinstate++;
				}
				break;
			case 1:
				cointime += Time.deltaTime;
				if(cointime >= 2.0f)
				{
					shopAdId = getStoreCode();
					if(StoreOpen(shopAdId, 0)) QuabeviaTapjoy.EventMovieAdReq("End Ad", shopAdId);
					cointime = 0;
					coinstate = 0;
				}
				break;
		}
	}

	//一定時間ごとに表示する広告を更新する
	public void chkShop()
	{
		if(false == shopenable) return;

		switch(shopstate)
		{
			case 0:
				shoptime += Time.deltaTime;
				// 180 is in seconds, because shoptime adds Time.deltaTime.
				if(shoptime >= 180)
				{
					shoptime = 0;
					shopAdId = getStoreCode();
				}
				break;
		}
	}

	//メダルを300枚使ったらストアを開く
    public void chkGame() {
	    if(DebugGame.IsBot()) return;

	    switch(gamestate)
	    {
		    case 0:
			    // ad_mdl_cnt is reset to 0, so each later trigger needs another 300.
			    if(ShootMedal.ad_mdl_cnt >= 300)
			    {
				    Debug.Log("medal cnt 300");
				    ShootMedal.ad_mdl_cnt = 0;
				    // From here on, chkShop no longer replaces the ID chosen for this store.
				    shopenable = false;
				    gametime = 0;
				    shopAdId = getStoreCode();
				    if(StoreOpen(shopAdId, 1)) QuabeviaTapjoy.EventMovieAdReq("Game Ad", shopAdId);
			    }
			    break;
	    }
    }
    
    //表示する広告を演算する
    public int getStoreCode() {
	    int				adsIndex=0;

	    if(0 == adsIndex){
			int		choise;
			
			// The integer overload excludes 15, so 0 comes up 1 time in 15.
			choise = Random.Range(0,15);
			if(0 == choise){

			
				//check purchased
				adsIndex = calcPurchaseItem(Random.Range(100,1000));
			}
			
			if(0 == adsIndex){
				adsIndex = clacRewardAds();
			}
	    }
	    return adsIndex;
    }


    //報酬で得られる広告 の演算
    public int clacRewardAds() {
	    int			choisenum;

	    choisenum = 0;

	    choisenum = Random.Range(0,10);

	    // The 1-in-10 early pick needs both counters above 0, so it cannot fire on the call right
	    // after either counter was cleared.
	    if(choisenum == 0 && maxcoinchoise > 0 && mincoinchoise >0) {
				    
		    // Random.Range(0,2) with ints gives 0 or 1, so this branch returns 0 or 7 and clears
		    // the matching counter.
		    choisenum = Random.Range(0,2);
		    choisenum*= 7;
		    if(0 == choisenum) mincoinchoise = 0;
		    else maxcoinchoise = 0;

	    } else {

		    // The counters count calls since the last 7 or 0. The max counter forces 7 on its 14th
		    // call and the min counter forces 0 on its 12th. Otherwise the result is 8 with 1-in-5
		    // odds, or else 1–5.
		    mincoinchoise++;
		    maxcoinchoise++;

		    if(maxcoinchoise >= 14) {
			    choisenum = 7;
			    maxcoinchoise = 0;
		    }
		    else if(mincoinchoise >= 12) {
			    choisenum = 0;

			    mincoinchoise=0;
		    } else {
			    //8が出るか1〜5が出るかを判定する
			    if(Random.Range(0,5) == 0) {
				    choisenum = 8;
			    } else {

				    choisenum = Random.Range(1,6);
			    }

		    }
	    }
	
	    return choisenum;
    }
    
    //購入額からチョイスする
    public int calcPurchaseItem(int intr) {
	    int				idsx;
	    int				virtualPrice;

	    idsx = 0;
	    virtualPrice = QuabeviaStoreReport.TotalVirtualPrice();
	    if(intr > 0) virtualPrice = intr;

	    if(virtualPrice > 0) idsx = 10;



    
	    if(idsx > 0) {
		    if(false == VacumBtn.GetVacumFlag()) {
			    if(virtualPrice >= 500 ) {
				    
				    idsx = 11;
			    } else {
				    idsx = 10;
			    }
		    } else {
			    if(0 == MedalGetMulti.state) {		//総攻撃未発動
				    if(virtualPrice >= 500) {
					    idsx= 13;
				    } else {
					    idsx = 12;
				    }
				    
			    } else {
				    idsx = 0;		//nothing
			    }
		    }
	    }

	    return idsx;
    }

}
