/*
 * Runs in-app purchases as a static state machine that Update checks every frame. A Data method
 * puts state at 1, a Get method starts a purchase and moves state to 2, and Update reads store_ok
 * (-1 pending, 0 bought, 1 limit reached, 2 failed) until it can grant the item and return to 0.
 * Items with itemtype 10 to 30 are paid for with in-game score inside PurchaseProduct rather than
 * through a Google Play request, so their result is ready on the next frame. Because the Get
 * methods return while state is 2, only one purchase can run at a time. RestorePurchase grants by
 * store sku instead of by itemtype.
 */
using UnityEngine;


public class StoreGet : MonoBehaviour {
	
	/// <summary>
	/// When 1, the coin-pack Get methods mark the purchase as bought without contacting the store,
	/// and the Data methods do nothing.
	/// </summary>
	static public int inapptest;	//0テスト以外

	/// <summary>
	/// Current purchase result: -1 pending, 0 bought, 1 limit reached, 2 failed. Update polls
	/// GooglePlayIAB_v3 only while this is -1 and state is 2.
	/// </summary>
	static public int store_ok;
	/// <summary>
	/// The Get methods move state from 0 or 1 to 2. Update brings it back to 0, and EndPurchase
	/// treats 0 as finished.
	/// </summary>
	static public int state;	//0ストアデータ表示待ち　1表示データ待ち　2ストアから結果待ち

	/// <summary>
	/// Chooses what is granted: 1-5 coin packs, 10 VacumBtn, 11-12 medal multipliers, 13-19 prize
	/// sets, 20 ad removal. PurchaseProduct charges values 10 to 30 in score.
	/// </summary>
	static public int itemtype;
	/// <summary>
	/// Amount taken from the score by Score.ScoreCount(-price) when an item with itemtype 10 to 30
	/// is bought. No method here assigns it.
	/// </summary>
	static public int price;

	static public StoreGet myObj;

	//===============================================================================

	public void  Start (){
		// Stores this object's StoreGet component, which gives static code a way to reach the
		// instance methods.
		myObj = (StoreGet)gameObject.GetComponent("StoreGet");

		state = 0;
		store_ok = -1;	//初期処理はまだ

		// Both platform branches set inapptest the same way: 0 when ProjManage.purchase_test is 0,
		// otherwise 1.
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
	if( ProjManage.purchase_test == 0 ) inapptest = 0; else inapptest = 1;
		}else{
			if( ProjManage.purchase_test == 0 ) inapptest = 0; else inapptest = 1;
		}
	}

	public void  Update (){
		// State 0 is idle and does nothing here. States 1, 2 and 3 each advance by at most one
		// step per frame.
		switch( state )
		{
			case 1:

				// During the product-data wait only a failure is handled. It shows the connection
				// error and moves to state 2, where store_ok 2 sends state back to 0 on the next
				// frame.
				if( store_ok == 2 )
				{
					SetMessage("エラー発生", "ネットに接続されているか\nご確認ください。",
						"ERROR","Cannot connect to internet");
					state = 2;
				}
				
				break;

			case 2:

				// While the result is pending, ask Google Play and stop for this frame. The new
				// value is acted on in the next Update.
				if( store_ok == -1 )	//まだやってる
				{
					store_ok = GooglePlayIAB_v3.GetPurchaseResult();
					break;
				}
					
				// Limit reached: nothing is granted, no message is shown, and state ends at 0.
				if( store_ok == 1 )	//制限を越えて購入できない
				{
					state++;
					state = 0;	//ここで待ち状態にもどる
				}else
				if( store_ok == 0 )	//購入できた
				{
// Success: close the wait message, grant the item by itemtype, go back to idle, then save.
iOSMesWindow.EndWaitMessage();

					if( itemtype > 0 && itemtype <= 5 )
					{
						GetCoinTypeSelect();
						MedalSound.Register();
					}

					// The vacuum is granted only when VacumBtn.CheckHide() returns nonzero.
					// 30.0f/Time.fixedDeltaTime converts 30 seconds into fixed steps, e.g. 1500 at
					// a 0.02 step.
					if( itemtype == 10 && VacumBtn.CheckHide() != 0 )
					{
						VacumBtn.On( (int)(30.0f/Time.fixedDeltaTime) );
						MedalSound.Register();
					}

					if( itemtype == 11 )
					{
						MedalGetMulti.SetCoinGet(2);
						MedalSound.Register();
					}

					if( itemtype == 12 )
					{
						MedalGetMulti.SetCoinGet(3);
						MedalSound.Register();
					}

					// Prize sets share GetCoinTypeSelect with the coin packs, which picks the
					// grant from itemtype.
					if( itemtype >= 13 && itemtype <= 19 )
					{
						GetCoinTypeSelect();
						MedalSound.Register();
					}

					// Ad removal sets the saved flag first, then removes and hides the ads
					// currently shown.
					if( itemtype == 20 )
					{
						ProjManage.removeAds = 1;
						PocAdManage.RemoveAd();
						PocAdManage.AllAdHide();
						MedalSound.Register();
					}

					state = 0;	//ここで待ち状態にもどる

					StateSystem.GameSave();
				}else
				if( store_ok == 2 )	//購入できなかった
				{
					state++;
					state = 0;	//ここで待ち状態にもどる
				}

				break;

			// Error display state lasts one frame and then returns to idle.
			case 3:	//エラー表示
				state = 0;
				break;
		}
	}

		//====================================================================
	static public void  GetCoin (){	//iPhone 5coins 多分使われない
		// Runs only when DeviceInfo.iPhoneApp is nonzero and the machine is idle (state 0).
		if( DeviceInfo.iPhoneApp == 0 )
		{
			return;
		}

		if( state >= 1 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 1;

		// Test mode marks the purchase bought at once, so the next Update grants itemtype 1: 150
		// added to Score.score_buy.
		if( inapptest == 1 )
		{
			store_ok = 0;	//購入できた
			state = 2;
		}else
		if( PurchaseProduct( "PowerofCoin_shopx50","poc_shop50",1 ) ) state=2;
	}

	static public void  DataCoinType1 (){
		// Outside test mode this enters the product-data wait (state 1). The matching Get call is
		// still allowed in state 1 and moves it to 2.
		if( inapptest == 0 )
		{
			RequestProductData("PowerofCoin_shopx50");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetCoinType1 (){
		Debug.Log("GetCoin");

		// Accepts state 0 or 1, so it can follow DataCoinType1. itemtype 1 later grants 150 to
		// Score.score_buy.
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 1;

		if( inapptest == 1 )
		{
			store_ok = 0;	//購入できた
			state = 2;
Debug.Log("test");
		}else
		if( PurchaseProduct( "PiratesofCoin_shopx50","proc_shop50",1 ) ) state=2;
	}

	static public void  DataCoinType2 (){
		if( inapptest == 0 )
		{
			RequestProductData("PiratesofCoin_shopx350");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetCoinType2 (){
		// itemtype 2 grants 850 to Score.score_buy when the purchase succeeds.
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 2;

		if( inapptest == 1 )
		{
			store_ok = 0;	//購入できた
			state = 2;
		}else
		if( PurchaseProduct( "PiratesofCoin_shopx350","proc_shop350",1 ) ) state=2;
	}

	static public void  DataCoinType3 (){
		if( inapptest == 0 )
		{
			RequestProductData("PiratesofCoin_shopx800");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetCoinType3 (){
		// itemtype 3 grants 1900 to Score.score_buy when the purchase succeeds.
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 3;

		if( inapptest == 1 )
		{
			store_ok = 0;	//購入できた
			state = 2;
		}else
		if( PurchaseProduct( "PiratesofCoin_shopx800","proc_shop800",1 ) ) state=2;
	}

	static public void  DataCoinType4 (){
		if( inapptest == 0 )
		{
			RequestProductData("PiratesofCoin_shopx1800");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetCoinType4 (){
		// This guard also returns for state 1, so this purchase starts only from state 0. itemtype
		// 4 grants 4200.
		if( state >= 1 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 4;

		if( inapptest == 1 )
		{
			store_ok = 0;	//購入できた
			state = 2;
		}else
		if( PurchaseProduct( "PiratesofCoin_shopx1800","proc_shop1800",1 ) ) state=2;
	}

	static public void  DataCoinType5 (){
		if( inapptest == 0 )
		{
			RequestProductData("PiratesofCoin_shopx4000");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetCoinType5 (){
		// itemtype 5 grants 10000 to Score.score_buy when the purchase succeeds.
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 5;

		if( inapptest == 1 )
		{
			store_ok = 0;	//購入できた
			state = 2;
		}else
		if( PurchaseProduct( "PiratesofCoin_shopx4000","proc_shop4000",1 ) ) state=2;
	}

				//==============================

	static public void  DataVacuum (){
		if( inapptest == 0 )
		{
			RequestProductData("PiratesofCyclon");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetVacuum (){
		// There is no test-mode branch. itemtype 10 goes through PurchaseProduct, which charges
		// price in score and sets store_ok to 0, so the next Update grants it.
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 10;

		if( PurchaseProduct( "PiratesofCyclon","piratesofcyclone",1 ) ) state=2;
	}

				//==============================

	static public void  DataCoinGet2 (){
		if( inapptest == 0 )
		{
			RequestProductData("PiratesofCoin_getx2");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetCoinGet2 (){
		// itemtype 11 is granted in Update through MedalGetMulti.SetCoinGet(2), not through
		// GetCoinTypeSelect.
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 11;

		if( PurchaseProduct( "PiratesofCoin_getx2","piratesofcoin_get2",1 ) ) state=2;
	}

				//==============================

	static public void  DataCoinGet3 (){
		if( inapptest == 0 )
		{
			RequestProductData("PiratesofCoin_getx3");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetCoinGet3 (){
		// itemtype 12 is granted in Update through MedalGetMulti.SetCoinGet(3).
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 12;

		if( PurchaseProduct( "PiratesofCoin_getx3","piratesofcoin_get3",1 ) ) state=2;
	}

				//==============================

	static public void  DataRemoveAds (){
		if( inapptest == 0 )
		{
			RequestProductData("PocRemoveADS");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetCRemoveAds (){
		// Ad removal uses the non-consumed request. That path sets no store_ok, so the result
		// always comes from polling Google Play in state 2.
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 20;

		if( PurchaseProductNoComsume( "PocRemoveADS","pocremove_ads",1 ) ) state=2;
	}

				//==============================
	static public void  DataHelm (){
		if( inapptest == 0 )
		{
			RequestProductData("ProcPrizesetHelm");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetHelm (){
		// Like every prize set (itemtype 13 to 19), this is charged in score by PurchaseProduct
		// and grants six prizes of one group on the next frame.
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 13;

		if( PurchaseProduct( "ProcPrizesetHelm","procprizesethelm",1 ) ) state=2;
	}

				//==============================
	static public void  DataBrecelet (){
		if( inapptest == 0 )
		{
			RequestProductData("ProcPrizesetBracelet");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetBrecelet (){
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 14;

		if( PurchaseProduct( "ProcPrizesetBracelet","procprizesetbracelet",1 ) ) state=2;
	}

				//==============================
	static public void  DataArmor (){
		if( inapptest == 0 )
		{
			RequestProductData("ProcPrizesetArmor");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetArmor (){
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 15;

		if( PurchaseProduct( "ProcPrizesetArmor","procprizesetarmor",1 ) ) state=2;
	}

				//==============================
	static public void  DataShield (){
		if( inapptest == 0 )
		{
			RequestProductData("ProcPrizesetShield");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetShield (){
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 16;

		if( PurchaseProduct( "ProcPrizesetShield","procprizesetshield",1 ) ) state=2;
	}

				//==============================
	static public void  DataSword (){
		if( inapptest == 0 )
		{
			RequestProductData("ProcPrizesetSword");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetSword (){
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 17;

		if( PurchaseProduct( "ProcPrizesetSword","procprizesetsword",1 ) ) state=2;
	}

				//==============================
	static public void  DataHammer (){
		if( inapptest == 0 )
		{
			RequestProductData("ProcPrizesetHammer");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetHammer (){
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 18;

		if( PurchaseProduct( "ProcPrizesetHammer","procprizesethammer",1 ) ) state=2;
	}

				//==============================
	static public void  DataBoots (){
		if( inapptest == 0 )
		{
			RequestProductData("ProcPrizesetBoots");

				store_ok = -1;	//初期処理はまだ
				state = 1;
		}
	}

	static public void  GetBoots (){
		if( state >= 2 ) return;

		store_ok = -1;	//初期処理はまだ
		itemtype = 19;

		if( PurchaseProduct( "ProcPrizesetBoots","procprizesetboots",1 ) ) state=2;
	}

	static public int  EndPurchase (){
		// Returns 1 once the machine is idle and 0 while any wait is active, including the
		// product-data wait of state 1.
		if( state == 0 ) return 1;
		return 0;
	}

	public virtual void  PurchaseCallBack ()		//購入待ちがとれた時の処理
	{
		// Grants by itemtype in the same way as the success branch of Update, then returns to idle
		// and saves. It does not look at store_ok or state.
		if( itemtype > 0 && itemtype <= 5 )
		{
			GetCoinTypeSelect();
			MedalSound.Register();
		}

		if( itemtype == 10 && VacumBtn.CheckHide() != 0 )
		{
			VacumBtn.On( (int)(30.0f/Time.fixedDeltaTime) );
			MedalSound.Register();
		}

		if( itemtype == 11 )
		{
			MedalGetMulti.SetCoinGet(2);
			MedalSound.Register();
		}

		if( itemtype == 12 )
		{
			MedalGetMulti.SetCoinGet(3);
			MedalSound.Register();
		}

		if( itemtype >= 13 && itemtype <= 19 )
		{
			GetCoinTypeSelect();
			MedalSound.Register();
		}

		if( itemtype == 20 )
		{
			ProjManage.removeAds = 1;
			PocAdManage.RemoveAd();
			PocAdManage.AllAdHide();
			MedalSound.Register();
		}

		state = 0;	//ここで待ち状態にもどる

		StateSystem.GameSave();

	}


	public virtual void  GetCoinTypeSelect (){
		// Coin packs add fixed amounts to Score.score_buy, e.g. itemtype 3 adds 1900. Prize sets
		// add prizes 0 to 5 of one group and start that group's effect. An unlisted itemtype adds
		// nothing.
		switch( itemtype )
		{
			case 1:		//50
				Score.score_buy += 150;
				break;
			case 2:		//350
				Score.score_buy += 850;
				break;

			case 3:		//800
				Score.score_buy += 1900;
				break;
			case 4:		//1800
				Score.score_buy += 4200;
				break;
			case 5:		//4000
				Score.score_buy += 10000;
				break;

			// Multipliers are applied by the callers through MedalGetMulti.SetCoinGet, so these
			// cases add nothing.
			case 11:		//2倍
				break;

			case 12:		//3倍
				break;
				
			// The group index is itemtype minus 13: helm 13 gives group 0, up to boots 19 giving
			// group 6.
			case 13:		//helm
				PrizeManage.AddPrizeOnly( 0, 0);
				PrizeManage.AddPrizeOnly( 0, 1);
				PrizeManage.AddPrizeOnly( 0, 2);
				PrizeManage.AddPrizeOnly( 0, 3);
				PrizeManage.AddPrizeOnly( 0, 4);
				PrizeManage.AddPrizeOnly( 0, 5);
				PrizeManage.SetPrizeEffect_Helmet();
				break;

			case 14:		//bracelet
				PrizeManage.AddPrizeOnly( 1, 0);
				PrizeManage.AddPrizeOnly( 1, 1);
				PrizeManage.AddPrizeOnly( 1, 2);
				PrizeManage.AddPrizeOnly( 1, 3);
				PrizeManage.AddPrizeOnly( 1, 4);
				PrizeManage.AddPrizeOnly( 1, 5);
				PrizeManage.SetPrizeEffect_Bracelet();
				break;

			case 15:		//armor
				PrizeManage.AddPrizeOnly( 2, 0);
				PrizeManage.AddPrizeOnly( 2, 1);
				PrizeManage.AddPrizeOnly( 2, 2);
				PrizeManage.AddPrizeOnly( 2, 3);
				PrizeManage.AddPrizeOnly( 2, 4);
				PrizeManage.AddPrizeOnly( 2, 5);
				PrizeManage.SetPrizeEffect_Armor();
				break;

			case 16:		//shield
				PrizeManage.AddPrizeOnly( 3, 0);
				PrizeManage.AddPrizeOnly( 3, 1);
				PrizeManage.AddPrizeOnly( 3, 2);
				PrizeManage.AddPrizeOnly( 3, 3);
				PrizeManage.AddPrizeOnly( 3, 4);
				PrizeManage.AddPrizeOnly( 3, 5);
				PrizeManage.SetPrizeEffect_Shield();
				break;

			case 17:		//sword
				PrizeManage.AddPrizeOnly( 4, 0);
				PrizeManage.AddPrizeOnly( 4, 1);
				PrizeManage.AddPrizeOnly( 4, 2);
				PrizeManage.AddPrizeOnly( 4, 3);
				PrizeManage.AddPrizeOnly( 4, 4);
				PrizeManage.AddPrizeOnly( 4, 5);
				PrizeManage.SetPrizeEffect_Sword();
				break;

			case 18:		//hammer
				PrizeManage.AddPrizeOnly( 5, 0);
				PrizeManage.AddPrizeOnly( 5, 1);
				PrizeManage.AddPrizeOnly( 5, 2);
				PrizeManage.AddPrizeOnly( 5, 3);
				PrizeManage.AddPrizeOnly( 5, 4);
				PrizeManage.AddPrizeOnly( 5, 5);
				PrizeManage.SetPrizeEffect_Hammer();
				break;

			case 19:		//boots
				PrizeManage.AddPrizeOnly( 6, 0);
				PrizeManage.AddPrizeOnly( 6, 1);
				PrizeManage.AddPrizeOnly( 6, 2);
				PrizeManage.AddPrizeOnly( 6, 3);
				PrizeManage.AddPrizeOnly( 6, 4);
				PrizeManage.AddPrizeOnly( 6, 5);
				PrizeManage.SetPrizeEffect_Boots();
				break;
		}
	}

	//リストア
	public virtual void  RestorePurchase (string sku){
		// Each sku check is a separate if, so a sku that matches no check grants nothing, but the
		// game is still saved at the end. No sound is played here, and the vacuum is turned on
		// without the VacumBtn.CheckHide() check.
		if( sku == "proc_shop50" )	//50coin
		{
			Score.score_buy += 150;
		}

		if( sku == "proc_shop350" )	//350coin
		{
			Score.score_buy += 850;
		}

		if( sku == "proc_shop800" )	//800coin
		{
			Score.score_buy += 1900;
		}

		if( sku == "proc_shop1800" )	//1800coin
		{
			Score.score_buy += 4200;
		}

		if( sku == "proc_shop4000" )	//4000coin
		{
			Score.score_buy += 10000;
		}

		// Same duration as a fresh purchase: 30 seconds expressed in fixed steps.
		if( sku == "piratesofcyclone" )	// 超吸引
		{
			VacumBtn.On( (int)(30.0f/Time.fixedDeltaTime) );
		}

		if( sku == "piratesofcoin_get2" )	// メダルボーナス2倍
		{
			MedalGetMulti.SetCoinGet(2);
		}

		if( sku == "piratesofcoin_get3" )	// メダルボーナス3倍
		{
			MedalGetMulti.SetCoinGet(3);
		}

		if( sku == "procprizesethelm" )	// helm
		{
			PrizeManage.AddPrizeOnly( 0, 0);
			PrizeManage.AddPrizeOnly( 0, 1);
			PrizeManage.AddPrizeOnly( 0, 2);
			PrizeManage.AddPrizeOnly( 0, 3);
			PrizeManage.AddPrizeOnly( 0, 4);
			PrizeManage.AddPrizeOnly( 0, 5);
			PrizeManage.SetPrizeEffect_Helmet();
		}

		if( sku == "pocprizesetbracelet" )	// bracelet
		{
			PrizeManage.AddPrizeOnly( 1, 0);
			PrizeManage.AddPrizeOnly( 1, 1);
			PrizeManage.AddPrizeOnly( 1, 2);
			PrizeManage.AddPrizeOnly( 1, 3);
			PrizeManage.AddPrizeOnly( 1, 4);
			PrizeManage.AddPrizeOnly( 1, 5);
			PrizeManage.SetPrizeEffect_Bracelet();
		}


		if( sku == "procprizesetarmor" )	// armor
		{
			PrizeManage.AddPrizeOnly( 2, 0);
			PrizeManage.AddPrizeOnly( 2, 1);
			PrizeManage.AddPrizeOnly( 2, 2);
			PrizeManage.AddPrizeOnly( 2, 3);
			PrizeManage.AddPrizeOnly( 2, 4);
			PrizeManage.AddPrizeOnly( 2, 5);
			PrizeManage.SetPrizeEffect_Armor();
		}


		if( sku == "procprizesetshield" )	// shield
		{
			PrizeManage.AddPrizeOnly( 3, 0);
			PrizeManage.AddPrizeOnly( 3, 1);
			PrizeManage.AddPrizeOnly( 3, 2);
			PrizeManage.AddPrizeOnly( 3, 3);
			PrizeManage.AddPrizeOnly( 3, 4);
			PrizeManage.AddPrizeOnly( 3, 5);
			PrizeManage.SetPrizeEffect_Shield();
		}

		if( sku == "procprizesetsword" )	// sword
		{
			PrizeManage.AddPrizeOnly( 4, 0);
			PrizeManage.AddPrizeOnly( 4, 1);
			PrizeManage.AddPrizeOnly( 4, 2);
			PrizeManage.AddPrizeOnly( 4, 3);
			PrizeManage.AddPrizeOnly( 4, 4);
			PrizeManage.AddPrizeOnly( 4, 5);
			PrizeManage.SetPrizeEffect_Sword();
		}


		if( sku == "procprizesethammer" )	// hammer
		{
			PrizeManage.AddPrizeOnly( 5, 0);
			PrizeManage.AddPrizeOnly( 5, 1);
			PrizeManage.AddPrizeOnly( 5, 2);
			PrizeManage.AddPrizeOnly( 5, 3);
			PrizeManage.AddPrizeOnly( 5, 4);
			PrizeManage.AddPrizeOnly( 5, 5);
			PrizeManage.SetPrizeEffect_Hammer();
		}


		if( sku == "procprizesetboots" )	// boots
		{
			PrizeManage.AddPrizeOnly( 6, 0);
			PrizeManage.AddPrizeOnly( 6, 1);
			PrizeManage.AddPrizeOnly( 6, 2);
			PrizeManage.AddPrizeOnly( 6, 3);
			PrizeManage.AddPrizeOnly( 6, 4);
			PrizeManage.AddPrizeOnly( 6, 5);
			PrizeManage.SetPrizeEffect_Boots();
		}


		// Sets the saved flag and removes the ads, as in the purchase path.
		if( sku == "pocremove_ads" )	// 広告削除
		{
			ProjManage.removeAds = 1;
			PocAdManage.RemoveAd();
			PocAdManage.AllAdHide();
		}

		StateSystem.GameSave();
	}

//*************

	void  SetMessage (string title,  string mes,  string title_en,  string mes_en){
		// Shows the Japanese title and text when the device language is Japanese, otherwise the
		// English pair.
		if( DeviceInfo.Language() == LanguageDefin.Japanese )
			AndroidMesWindow.SetMessage( title, mes );
		else
			AndroidMesWindow.SetMessage( title_en, mes_en );

	}

//***** 購入ルーチン **************

	static bool  PurchaseProduct ( string str_ios,  string str_android,  int quantity  ){
		// Items 10 to 30 are paid in score: price is subtracted, the purchase is reported under
		// the Android id and the name from GetItemName, and store_ok becomes 0 so the next Update
		// grants at once.
		if( itemtype >= 10 && itemtype <= 30 )
		{
			Score.ScoreCount(-price);

			PocStoreReport.AddBuyItem(str_android);
			PocTapjoy.EventCoinShop(GetItemName());
			store_ok = 0;
			
			Debug.Log("buy coin");
			return true;

		}

		// Other types send a consume request to Google Play and leave store_ok at -1 for Update to
		// poll. Both paths return true, so the caller always moves to state 2.
		GooglePlayIAB_v3.ConsumeRequest(str_android);
		return true;
	}

	static bool  PurchaseProductNoComsume ( string str_ios,  string str_android,  int quantity  ){
			// Sends a purchase request that is not consumed. Unlike PurchaseProduct it does not
			// check itemtype or charge score.
			GooglePlayIAB_v3.PurchaseRequest(str_android);

			return true;
	}

	static void  RequestProductData ( string str  ){
	}

	static string  GetItemName (){
		// Maps itemtype to the name sent with the purchase event. Types not listed, such as 20,
		// give an empty string.
		string  name = string.Empty;

		switch( itemtype )
		{
			case 1:
				name = "coin1";
				break;
			case 2:
				name = "coin2";
				break;
			case 3:
				name = "coin3";
				break;
			case 4:
				name = "coin4";
				break;
			case 5:
				name = "coin5";
				break;
			case 10:
				name = "maelstrom";
				break;
			case 11:
				name = "coingetx2";
				break;
			case 12:
				name = "coingetx3";
				break;
			case 13:
				name = "prizehelm";
				break;
			case 14:
				name = "prizebracelet";
				break;
			case 15:
				name = "prizearmor";
				break;
			case 16:
				name = "prizeshield";
				break;
			case 17:
				name = "prizesword";
				break;
			case 18:
				name = "prizehammer";
				break;
			case 19:
				name = "prizeboots";
				break;
		}

		return name;
	}
	
	
}
