/*
 * Runs a rewarded-video offer as a frame-driven state machine on one scene-wide component. A
 * caller passes an offer code to the static StoreOpen; _storeOpen asks itemCheck whether the
 * matching video source is loaded, and either moves state from 0 to 1 or sets the flag that
 * IsNoStoreOpen reports. Update then steps state 1 through 7: show a yes/no prompt, play the
 * video, wait for it to end, optionally request points, grant the reward with a thank-you dialog,
 * and wait for that dialog to close before returning to 0. Every per-code switch reads storecode,
 * so it must stay fixed until state is back at 0.
 */
using UnityEngine;
 
public class PlayEndStore : MonoBehaviour
{ 
	[System.NonSerialized]
	static private PlayEndStore instance;
	/// <summary>
	/// Offer code after itemCheck, or -1 when no video source was ready; the message, playback,
	/// readiness and reward switches all read it.
	/// </summary>
	private int  storecode;
	/// <summary>
	/// 0 is idle; 1 to 7 are the steps Update runs in order, one action or one poll per frame.
	/// </summary>
	private int  state;
	private bool isNoStore;
	/// <summary>
	/// Caller-supplied type, kept only to pass through to PocTapjoy.EventMovieAd when the reward is
	/// reported.
	/// </summary>
	private int  storetype;
	
	public static void StoreOpen(int code,int type)
	{
		// With no instance yet awake, the call is dropped without effect.
		if((null != instance)) instance._storeOpen(code,type);
	}

	public static bool IsNoStoreOpen()
	{
		// With no instance it answers true, the same answer as an offer whose video was not ready.
		if(null == instance)
		{
			return true;
		}
		return instance.isNoStore;
	}
	
	virtual public void Awake()
	{
		// Only the first instance is kept; any later one destroys its whole GameObject, not just
		// this component.
		if(null == instance) instance = gameObject.GetComponent(typeof(PlayEndStore)) as PlayEndStore;
		else                 Destroy(gameObject);
	}
	
	virtual public void Start(){ state = 0;}

	virtual public void Update()
	{
		switch(state)
		{
		case 1:
			announceDlg();
			state++;
			break;
		case 2:
			int retType;
			retType = announceResult();
			// announceResult maps the dialog: 1 means declined, so input and the auto store are
			// restored and state returns to 0 without playing; 2 means accepted and moves on; 0
			// keeps polling next frame.
			if( 1 == retType )
			{
				AutoEndStore.Enable( true );
				PocAdManage.ReqEndReward();
				ProjManage.SetGameInput();
				state = 0;
				break;
			}
			if( 2 == retType )
			{
				state++;
			}
			break;
		case 3:
			customStore();
			state++;
			break;
		case 4:
			customStoreExe();
			// customStoreExe runs every frame while waiting; isEndCustomStore polls the same
			// source customStore started.
			if( isEndCustomStore() )
			{
				MedalSound.BGMPlayReq();
				ProjManage.SetGameInput();
				PocAdManage.AllAdShow();		//動画広告ロード
				state++;
			}
			break;
		case 5:
			insentiveReq();
			state++;
			break;
		case 6:
			// For code 8 this waits until points are ready; other codes are ready at once. State
			// then advances either way, but insentive runs only when a reward was earned.
			if( isInsentiveReady() )
			{
				if( isInsentivePresent() )
				{
					insentive();
					MedalSound.CoinRecoveyrSe();//コインSEメダル食べ
					state++;
				}else{
					state++;
				}
			}
			break;
		case 7:
			// Waits for the thank-you dialog to close, then restores the auto store and game input
			// and returns to idle.
			if( IsInsentiveEnd() )
			{
				AutoEndStore.Enable( true );
				ProjManage.SetGameInput();
				PocAdManage.ReqEndReward();			//動画広告ロード
				state = 0;
				break;
			}
			break;
		}
	}
	
	
	virtual public void _storeOpen(int code,int type)
	{	if(0 != state) return;
		
		storetype = type;
		storecode = itemCheck(code);
		// Cleared before the check so an earlier failure does not linger into this request.
		isNoStore = false;
		
		if(-1 != storecode )
		{
			// The auto store stays off for the whole run; Update turns it back on at both exits to
			// state 0.
			AutoEndStore.Enable( false );
			state = 1;
		}
		else isNoStore = true;
	}
	
	
	virtual public int itemCheck(int code)
	{
		// Codes 0-7 and 10-13 need PocAdManage's rewarded video loaded, code 8 needs PocTapjoy's
		// movie ready; a missing source turns the code into -1. Any other value is returned as is.
		// Example: code 3 with no reward loaded returns -1, and _storeOpen sets isNoStore.
		if( 0 <= code && code <= 7)
		{
			if(!PocAdManage.IsRewardLoaded()){
				code = -1;
			}
		}
		if( 8 == code )
		{
			if(!PocTapjoy.isMovieReady())
			{				
				code = -1;
			}
		}
		if( 10 <= code && code <= 13 )
		{
			if(!PocAdManage.IsRewardLoaded()){
				code = -1;
			}
		}
		return code;
	}

	
	virtual public void announceDlg()
	{
		// Input stays in option mode while the prompt is up; both exit paths of Update call
		// SetGameInput to switch it back.
		ProjManage.SetOptionInput();

		string title 	= null;
		string message 	= null;	
		// Japanese selects Japanese text; every other language gets English.
		if(DeviceInfo.Language() == LanguageDefin.Japanese)
		{
			title 	= "今だけのチャンス!";
			message = getAnnounceMsgJP();
		}else{
			title 	= "Only now!!";
			message = getAnnounceMsgEN();
		}
		
		// Opens a select dialog; announceResult polls its answer on later frames.
		AndroidMesWindow.SetMesSelect(title, message);
	}

	virtual public int announceResult()
	{
		int ret = 0;
		ret = AndroidMesWindow.CheckMessageEnd();
		// CheckMessageEnd 1 becomes 2 (play) and 2 becomes 1 (decline); anything else, including 0
		// while still open, becomes 0.
		if( 1 == ret ) return 2;
		if( 2 == ret ) return 1;
		return 0;
	}

	virtual public string getAnnounceMsgJP()
	{
		string message = string.Empty;

		// Code 8 shares code 1's text and the default shares code 0's; 10/11 and 12/13 share
		// theirs.
		switch(storecode){
		case 0:
			message = "動画広告を見て\nコイン30枚をゲットしますか?";
			break;
		case 1:
			message = "動画広告を見て\nコイン40枚をゲットしますか?";
			break;
		case 2:
			message = "動画広告を見て\nコイン50枚をゲットしますか?";
			break;
		case 3:
			message = "動画広告を見て\nコイン60枚をゲットしますか?";
			break;
		case 4:
			message = "動画広告を見て\nコイン70枚をゲットしますか?";
			break;
		case 5:
			message = "動画広告を見て\nコイン80枚をゲットしますか?";
			break;
		case 6:
			message = "動画広告を見て\nコイン90枚をゲットしますか?";
			break;
		case 7:
			message = "動画広告を見て\nコイン100枚をゲットしますか?";
			break;
		case 8:
			message = "動画広告を見て\nコイン40枚をゲットしますか?";
			break;
		case 10:
			message = "動画広告を見て\nコイン100枚とメイルストロムを\nセットでゲットしますか?";
			break;
		case 11:
			message = "動画広告を見て\nコイン100枚とメイルストロムを\nセットでゲットしますか?";
			break;
		case 12:
			message = "動画広告を見て\nコイン100枚とコインゲットx2(一定時間)を\nセットでゲットしますか?";
			break;
		case 13:
			message = "動画広告を見て\nコイン100枚とコインゲットx2(一定時間)を\nセットでゲットしますか?";
			break;
		default:
			message = "動画広告を見て\nコイン30枚をゲットしますか?";
			break;
		}
		return message;
	}

	virtual public string getAnnounceMsgEN()
	{
		string message = string.Empty;
		
		// Kept in step with getAnnounceMsgJP so both languages promise the same reward for each
		// code.
		switch(storecode){
		case 0:
			message = "Do you see video ad?\n Get 30 Coins";
			break;
		case 1:
			message = "Do you see video ad?\n Get 40 Coins";
			break;
		case 2:
			message = "Do you see video ad?\n Get 50 Coins";
			break;
		case 3:
			message = "Do you see video ad?\n Get 60 Coins";
			break;
		case 4:
			message = "Do you see video ad?\n Get 70 Coins";
			break;
		case 5:
			message = "Do you see video ad?\n Get 80 Coins";
			break;
		case 6:
			message = "Do you see video ad?\n Get 90 Coins";
			break;
		case 7:
			message = "Do you see video ad?\n Get 100 Coins";
			break;
		case 8:
			message = "Do you see video ad?\n Get 40 Coins";
			break;
		case 10:
			message = "Do you see video ad?\n Get 100 Coins & maelstrom";
			break;
		case 11:
			message = "Do you see video ad?\n Get 100 Coins & maelstrom";
			break;
		case 12:
			message = "Do you see video ad?\n Get 100 Coins & CoinGet x2(Constant time)";
			break;
		case 13:
			message = "Do you see video ad?\n Get 100 Coins & CoinGet x2(Constant time)";
			break;
		default:
			message = "Do you see video ad?\n Get 30 Coins";
			break;
		}
		return message;
	}

	virtual public void customStore()
	{
		// BGM and ads are switched off before playback; state 4 turns BGM and ads back on once
		// isEndCustomStore reports the end.
		MedalSound.BGMStopReq();
		PocAdManage.AllAdHide();		//動画広告表示をOFF
		// Only code 8 plays through PocTapjoy; every other code, unknown ones included, shows
		// PocAdManage's rewarded video, and isEndCustomStore follows the same split.
		switch(storecode)
		{
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
			PocAdManage.RewardShow();
			break;
		case 8:
			PocTapjoy.ShowMovie();
			break;
		case 10:
		case 11:
		case 12:
		case 13:
			PocAdManage.RewardShow();
			break;
		default:
			PocAdManage.RewardShow();
			break;
		}
	}

	/// <summary>
	/// Called every frame during state 4; empty here, so a subclass may override it for per-frame
	/// work.
	/// </summary>
	virtual public void customStoreExe()
	{
	}

	virtual public bool isEndCustomStore()
	{
		bool ret = false;
		
		switch(storecode)
		{
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
			if( PocAdManage.IsRewardEnd() ) ret = true;
			break;
		case 8:
			if( PocTapjoy.IsMovieEnd() ) ret = true;
			break;
		case 10:
		case 11:
		case 12:
		case 13:
			if( PocAdManage.IsRewardEnd() ) ret = true;
			break;
		default:
			if( PocAdManage.IsRewardEnd() ) ret = true;
			break;
		}
		
		return ret;
	}

	virtual public void insentiveReq()
	{
		// Only code 8 requests anything; for other codes state 5 just passes through.
		switch(storecode)
		{
		case 8:
			PocTapjoy.GetRequest();
			break;
		}
	}

	virtual public bool isInsentiveReady()
	{
		bool ret = false;
		
		switch(storecode)
		{
		case 8:
			// For code 8, state 6 waits until IsSpendPoints returns true.
			ret = PocTapjoy.IsSpendPoints();
			break;
		default:
			ret = true;
			break;
		}
		return ret;
	}

	virtual public bool isInsentivePresent()
	{
		bool ret = false;
		
		switch(storecode)
		{
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
			// Ad codes count as earned only when PocAdManage reports success; codes outside the
			// switch always count as earned.
			if( PocAdManage.IsRewardSuccess()) ret = true;
			break;
		case 8:
			ret = PocTapjoy.GetPointsSuccess();
			break;
		case 10:
		case 11:
		case 12:
		case 13:
			if( PocAdManage.IsRewardSuccess()) ret = true;
			break;
		default:
			ret = true;
			break;
		}
		return ret;
	}

	virtual public void insentive()
	{
		// Codes 0-7 add 30 to 100 to Score.score in steps of 10 and log a count per item key; code
		// 8 logs the same way but adds no score here; codes 10-13 add 100 to Score.score_buy,
		// start an extra effect and report a fixed count of 1.
		switch(storecode)
		{
		case 0:
			Score.score += 30;
			PocStoreReport.AddRewardAd();	//動画広告登録
			PocStoreReport.AddBuyItem("proc_rewardad_end0");
			PocTapjoy.EventMovieAd("proc_rewardad_end0",PocStoreReport.GetBuyCount("proc_rewardad_end0").buycount,storetype);
			insentiveDlg();	//説明ダイアログ
			break;
		case 1:
			Score.score += 40;
			PocStoreReport.AddRewardAd();	//動画広告登録
			PocStoreReport.AddBuyItem("proc_rewardad_end1");
			PocTapjoy.EventMovieAd("proc_rewardad_end1",PocStoreReport.GetBuyCount("proc_rewardad_end1").buycount,storetype);
			insentiveDlg();	//説明ダイアログ
			break;
		case 2:
			Score.score += 50;
			PocStoreReport.AddRewardAd();	//動画広告登録
			PocStoreReport.AddBuyItem("proc_rewardad_end2");
			PocTapjoy.EventMovieAd("proc_rewardad_end2",PocStoreReport.GetBuyCount("proc_rewardad_end2").buycount,storetype);
			insentiveDlg();	//説明ダイアログ
			break;				
		case 3:
			Score.score += 60;
			PocStoreReport.AddRewardAd();	//動画広告登録
			PocStoreReport.AddBuyItem("proc_rewardad_end3");
			PocTapjoy.EventMovieAd("proc_rewardad_end3",PocStoreReport.GetBuyCount("proc_rewardad_end3").buycount,storetype);
			insentiveDlg();	//説明ダイアログ
			break;
		case 4:
			Score.score += 70;
			PocStoreReport.AddRewardAd();	//動画広告登録
			PocStoreReport.AddBuyItem("proc_rewardad_end4");
			PocTapjoy.EventMovieAd("proc_rewardad_end4",PocStoreReport.GetBuyCount("proc_rewardad_end4").buycount,storetype);
			insentiveDlg();	//説明ダイアログ
			break;
		case 5:
			Score.score += 80;
			PocStoreReport.AddRewardAd();	//動画広告登録
			PocStoreReport.AddBuyItem("proc_rewardad_end5");
			PocTapjoy.EventMovieAd("proc_rewardad_end5",PocStoreReport.GetBuyCount("proc_rewardad_end5").buycount,storetype);
			insentiveDlg();	//説明ダイアログ
			break;	
		case 6:
			Score.score += 90;
			PocStoreReport.AddRewardAd();	//動画広告登録
			PocStoreReport.AddBuyItem("proc_rewardad_end6");
			PocTapjoy.EventMovieAd("proc_rewardad_end6",PocStoreReport.GetBuyCount("proc_rewardad_end6").buycount,storetype);
			insentiveDlg();	//説明ダイアログ
			break;	
		case 7:
			Score.score += 100;
			PocStoreReport.AddRewardAd();	//動画広告登録
			PocStoreReport.AddBuyItem("proc_rewardad_end7");
			PocTapjoy.EventMovieAd("proc_rewardad_end7",PocStoreReport.GetBuyCount("proc_rewardad_end7").buycount,storetype);
			insentiveDlg();	//説明ダイアログ
			break;
		case 8:
			PocStoreReport.AddRewardAd();	//動画広告登録
			PocStoreReport.AddBuyItem("proc_rewardad_end8");
			PocTapjoy.EventMovieAd("proc_rewardad_end8",PocStoreReport.GetBuyCount("proc_rewardad_end8").buycount,storetype);
			insentiveDlg();	//説明ダイアログ
			break;			
		case 10:
			Score.score_buy += 100;
			// Duration is in fixed-update steps: 30 seconds divided by the step length, e.g. 30 /
			// 0.02 = 1500 steps.
			VacumBtn.On((int)( 30 / Time.fixedDeltaTime ));//コイン結界ON
			MedalSound.Register( ); //コイン結界SE
			PocTapjoy.EventMovieAd("proc_rewarded_end_sp1",1,storetype);
			insentiveDlg();	//説明ダイアログ
			break;
		case 11:
			Score.score_buy += 100;
			VacumBtn.On((int)( 30 / Time.fixedDeltaTime ));//コイン結界ON
			MedalSound.Register( ); //コイン結界SE
			PocTapjoy.EventMovieAd("proc_rewarded_end_sp1",1,storetype);
			insentiveDlg();	//説明ダイアログ
			break;
		case 12:
			Score.score_buy += 100;
			MedalGetMulti.SetCoinGet( 2 );		//コインGET2倍
			MedalSound.Register( ); 			//コイン結界SE
			PocTapjoy.EventMovieAd("proc_rewarded_end_sp2",1,storetype);
			insentiveDlg();	//説明ダイアログ
			break;
		case 13:
			Score.score_buy += 100;
			MedalGetMulti.SetCoinGet( 2 );		//コインGET2倍
			MedalSound.Register( ); 			//コイン結界SE
			PocTapjoy.EventMovieAd("proc_rewarded_end_sp2",1,storetype);
			insentiveDlg();	//説明ダイアログ
			break;
		default:
			Score.score += 30;
			PocStoreReport.AddRewardAd();	//動画広告登録
			PocStoreReport.AddBuyItem("proc_rewardad_end1");
			PocTapjoy.EventMovieAd("proc_rewardad_end1",PocStoreReport.GetBuyCount("proc_rewardad_end1").buycount,storetype);
			insentiveDlg();	//説明ダイアログ
			break;				
		}
	}
	
	virtual public void insentiveDlg()
	{
		string title 	= null;	
		string message 	= null;	
		if(DeviceInfo.Language() == LanguageDefin.Japanese)
		{
			title 	= "ありがとうございます!";
			message = insenticeMsgJP();
		}else{
			title 	= "Thank you!";
			message = insenticeMsgEN();
		}
		// Uses the single-button message window; IsInsentiveEnd polls it through the same
		// CheckMessageEnd as the prompt.
		AndroidMesWindow.SetMessage(title,message);
	}

	virtual public string insenticeMsgJP()
	{
		string message = null;	

		// Texts must match what insentive grants for each code, e.g. code 4 adds 70 and reports 70
		// coins.
		switch(storecode)
		{
		case 0:
			message = "コイン30枚をゲットしました";
			break;
		case 1:
			message = "コイン40枚をゲットしました";
			break;
		case 2:
			message = "コイン50枚をゲットしました";
			break;				
		case 3:
			message = "コイン60枚をゲットしました";
			break;
		case 4:
			message = "コイン70枚をゲットしました";
			break;
		case 5:
			message = "コイン80枚をゲットしました";
			break;	
		case 6:
			message = "コイン90枚をゲットしました";
			break;	
		case 7:
			message = "コイン100枚をゲットしました";
			break;
		case 8:
			message = "コイン40枚をゲットしました";
			break;			
		case 10:
			message = "コイン100枚とメイルストロムを\nゲットしました。";
			break;
		case 11:
			message = "コイン100枚とメイルストロムを\nゲットしました。";
			break;
		case 12:
			message = "コイン100枚とメダルゲット2倍を\nゲットしました。";
			break;
		case 13:
			message = "コイン100枚とメダルゲット2倍を\nゲットしました。";
			break;
		default:
			message = "コイン30枚をゲットしました";
			break;				
		}
		return message;
	}

	virtual public string insenticeMsgEN()
	{
		string message = null;	
		
		// Kept in step with insenticeMsgJP, with the same code grouping.
		switch(storecode)
		{
		case 0:
			message = "You'll have 30 coins!";
			break;
		case 1:
			message = "You'll have 40 coins!";
			break;
		case 2:
			message = "You'll have 50 coins!";
			break;				
		case 3:
			message = "You'll have 60 coins!";
			break;
		case 4:
			message = "You'll have 70 coins!";
			break;
		case 5:
			message = "You'll have 80 coins!";
			break;	
		case 6:
			message = "You'll have 90 coins!";
			break;	
		case 7:
			message = "You'll have 100 coins!";
			break;
		case 8:
			message = "You'll have 40 coins!";
			break;			
		case 10:
			message = "You'll have 100 coins and maelstrom!";
			break;
		case 11:
			message = "You'll have 100 coins and maelstrom!";
			break;
		case 12:
			message = "You'll have 100 coins and \"CoinGet x2!\"";
			break;
		case 13:
			message = "You'll have 100 coins and \"CoinGet x2!\"";
			break;
		default:
			message = "You'll have 30 coins!";
			break;				
		}
		return message;
	}

	virtual public bool IsInsentiveEnd()
	{
		// Any nonzero result counts as closed, whichever button was used.
		if( 0 == AndroidMesWindow.CheckMessageEnd() )
		{
			return false;
		}
		return true;
	}

	virtual public string GetItemPrice( string id )
	{
		string ret = string.Empty;

		// Passes an empty string as the second argument and returns whatever GooglePlayIAB_v3
		// gives back.
		ret = GooglePlayIAB_v3.GetPrice( id, string.Empty );

		return ret;
	}

	virtual public void ItemPurchase( string id )
	{
		// Hands the id straight to ConsumeRequest; IsPurchaseResult reads GetPurchaseResult
		// separately.
		GooglePlayIAB_v3.ConsumeRequest( id );
	}

	virtual public int IsPurchaseResult()
	{
		int ret = -1;

		// The -1 start value is always replaced by GetPurchaseResult's answer.
		ret = GooglePlayIAB_v3.GetPurchaseResult();

		return ret;
	}

	virtual public void  Main(){}
}
