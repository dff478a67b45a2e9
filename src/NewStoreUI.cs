/*
 * Runs the in-game shop window as a single MonoBehaviour instance. Start finds the shop and gacha
 * UI objects under HelpUI, attaches a NewStoreItem with localized text to each list entry, and
 * wires the close, info and tab controls. A purchase begins in pay, which locks the buttons and
 * starts either a store request or a coin-priced special. Update then advances the integer state
 * field once per frame: it waits for the purchase to end, checks for success, applies the result
 * through setresult, saves, and re-enables the buttons. The random-prize special goes through
 * states 10 to 12 to show the gacha window, and special-item start times go to these statics and
 * to StateSystem.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class NewStoreUI : MonoBehaviour{
	/// <summary>
	/// Set by the first Awake; the static wrappers below do nothing, or return a default, while it
	/// is null.
	/// </summary>
	public static NewStoreUI instance;

	/// <summary>
	/// These six statics and their coin3/mael counterparts are filled by setcoin2Time, setcoin3Time
	/// and setmaelTime from local DateTime.Now, down to the second.
	/// </summary>
	public static int coin2year;	//コイン2倍の開始日時を格納
	public static int coin2month;	//コイン2倍の開始日時を格納
	public static int coin2day;		//コイン2倍の開始日時を格納
	public static int coin2hour;	//コイン2倍の開始日時を格納
	public static int coin2minute;	//コイン2倍の開始日時を格納
	public static int coin2sec;		//コイン2倍の開始日時を格納
	public static int coin3year;	//コイン3倍の開始日時を格納
	public static int coin3month;	//コイン3倍の開始日時を格納
	public static int coin3day;		//コイン3倍の開始日時を格納
	public static int coin3hour;	//コイン3倍の開始日時を格納
	public static int coin3minute;	//コイン3倍の開始日時を格納
	public static int coin3sec;		//コイン3倍の開始日時を格納
	public static int maelyear;	//メイルストローム効果の開始日時を格納
	public static int maelmonth;	//メイルストローム効果の開始日時を格納
	public static int maelday;		//メイルストローム効果の開始日時を格納
	public static int maelhour;	//メイルストローム効果の開始日時を格納
	public static int maelminute;	//メイルストローム効果の開始日時を格納
	public static int maelsec;		//メイルストローム効果の開始日時を格納


	// ***** gameobject *****
	private GameObject mainobj;

	/// <summary>
	/// Tab toggles and the two masks: a tab switch shows one mask and hides the other.
	/// </summary>
	private GameObject cointab;
	private GameObject specialtab;
	private GameObject coinmask;
	private GameObject specialmask;
	/// <summary>
	/// Parallel to coinlistname and splistname; position i is also the NewStoreItem.index of that
	/// entry.
	/// </summary>
	private GameObject[] coinlist;
	private GameObject[] splist;

	private GameObject closebtn;
	private GameObject infobtn;
	private Text coinnum;

	// ガチャ演出
	private GameObject gacha_window;
	/// <summary>
	/// The gacha window sits under the same HelpUI canvas as the shop, not inside mainobj.
	/// </summary>
	private Animator gacha_anim;
	private Image gacha_image;

	/// <summary>
	/// Each gacha array is indexed by prizeindex 0 to 5; the array itself is chosen by prizetype 0
	/// to 6 in GetGachaSprite.
	/// </summary>
	public Sprite[] gacha_met_buf;
	public Sprite[] gacha_brecelet_buf;
	public Sprite[] gacha_armor_buf;
	public Sprite[] gacha_hummer_buf;
	public Sprite[] gacha_sword_buf;
	public Sprite[] gacha_shield_buf;
	public Sprite[] gacha_leg_buf;

	// *** shop date state ***
	public int shop_sp1_year;
	/// <summary>
	/// Set in the inspector or left at defaults; setresult and _GetShopTimeStamp use the same-named
	/// fields on StateSystem, not these.
	/// </summary>
	public int shop_sp1_month;
	public int shop_sp1_day;
	public int shop_sp1_hour;
	public int shop_sp1_minute;
	public int shop_sp2_year;
	public int shop_sp2_month;
	public int shop_sp2_day;
	public int shop_sp2_hour;
	public int shop_sp2_minute;
	public int shop_sp3_year;
	public int shop_sp3_month;
	public int shop_sp3_day;
	public int shop_sp3_hour;
	public int shop_sp3_minute;


	// ***** 文字情報 *****
	private string[] coinlistname = {"ui50_shop_coinlist00", "ui50_shop_coinlist02", "ui50_shop_coinlist03", "ui50_shop_coinlist04", "ui50_shop_coinlist05", "ui50_shop_coinlist06"};
	/// <summary>
	/// Order must match spname/spcomment and the index cases in splistbuy, splist_nobuy, setresult
	/// and GetPurchasePrice.
	/// </summary>
	private string[] splistname = {"ui50_shop_prizelist00", "ui50_shop_splist00", "ui50_shop_splist01", "ui50_shop_splist02"};

	/// <summary>
	/// Coin arrays share one order: index 0 is the free offer, and 1 to 5 map to product list
	/// entries 0 to 4.
	/// </summary>
	private string[] coinname = {"FREEコイン", "コイン150枚", "コイン850枚", "コイン1900枚", "コイン4200枚", "コイン10000枚"};
	private string[] coinname_en = {"FREE COINS", "150 COINS", "850 COINS", "1900 COINS", "4200 COINS", "10000 COINS"};
	private string[] coinprice_str = {"FREE", "購入する", "購入する", "購入する", "購入する", "購入する"};
	private string[] coinprice_str_en = {"Free", "Buy", "Buy", "Buy", "Buy", "Buy"};
	private string[] coincomment = {"無料でコインをプレゼント", "コイン150枚を購入します", "コイン850枚を購入します", "コイン1900枚を購入します", "コイン4200枚を購入します", "コイン10000枚を購入します"};
	private string[] coincomment_en = {"Get free coins.", "Purchase 150 coins.", "Purchase 850 coins.", "Purchase 1900 coins.", "Purchase 4200 coins.", "Purchase 10000 coins."};

	
	private string[] spname = {"プライズガチャ", "コインゲットx2", "コインゲットx3", "メイルストロム"};
	private string[] spname_en = {"Random Prize", "COIN GETx2", "COIN GETx3", "Maelstrom"};
	private string[] spcomment = {"プライズをランダムで1つGET!", "一定時間、獲得コイン数が2倍になります", "一定時間、獲得コイン数が3倍になります", "一定時間、プライズを自動で獲得できます"};
	private string[] spcomment_en = {"Purchase one prize at random.", "The acquisition coin doubles during the fixed time.", "The acquisition coin triples during the fixed time.", "It sucks up all prizes for you for a limited time."};


	// ***** state *****
	private int state;
	/// <summary>
	/// tab is the tab currently shown, while now_tab keeps the tab of the purchase in progress so
	/// the result is applied to the right list.
	/// </summary>
	private int tab;
	private NewStoreItem now_item;
	private int now_tab;
	/// <summary>
	/// The value 1 means the coin-priced special succeeded; it is only read for tabs other than 0.
	/// </summary>
	private int payresult;
	/// <summary>
	/// Filled on each _open from AutoEndStore and read by AdsCoin.
	/// </summary>
	private int adsindex;
	private int prizetype;
	private int prizeindex;
	private bool prizecomp;

	/// <summary>
	/// A second NewStoreUI destroys its whole GameObject, so the first one stays the instance.
	/// </summary>
	public void Awake(){
		if(instance == null){
			instance = this.gameObject.GetComponent(typeof(NewStoreUI)) as NewStoreUI;
		}else{
			Destroy(this.gameObject);
		}
	}

	public static void Open () {
		if (instance != null) {
			instance._open ();
		}
	}

	public static void ItemPay (NewStoreItem item){
		if (instance != null) {
			instance.pay (item);
		}
	}

	/// <summary>
	/// Returns 0 when no instance exists, so callers cannot tell a free item from a missing shop.
	/// </summary>
	public static int GetPriceCoin (int tab, int index){
		return (instance != null) ? instance.GetPrice (tab, index) : 0;
	}

	// Use this for initialization
	public void Start () {
		// Every Find below assumes this hierarchy exists; only the coin list tolerates a missing
		// child.
		GameObject HelpUI = GameObject.Find("HelpUI");

		mainobj = HelpUI.transform.Find ("Canvas/ui50_shop").gameObject;

		cointab = mainobj.transform.Find ("tab/btn_tab1").gameObject;
		specialtab = mainobj.transform.Find ("tab/btn_tab2").gameObject;
		coinmask = mainobj.transform.Find ("null/mask_coin").gameObject;
		specialmask = mainobj.transform.Find ("null/mask_special").gameObject;
		closebtn = mainobj.transform.Find ("btn_close").gameObject;
		infobtn = mainobj.transform.Find ("btn_i").gameObject;
		coinnum = mainobj.transform.Find ("coin/Text").gameObject.GetComponent (typeof(Text)) as Text;

		coinlist = new GameObject [coinlistname.Length];
		splist = new GameObject [splistname.Length];

		for (int i = 0; i < coinlist.Length; i++) {
			Transform trans = null;
			// A coin entry that is not found is skipped, so its coinlist slot stays null and gets
			// no NewStoreItem.
			trans = mainobj.transform.Find ("null/mask_coin/list/" + coinlistname[i]);
			if (trans == null) continue;
			coinlist [i] = trans.gameObject;
			NewStoreItem newitem = coinlist [i].AddComponent (typeof(NewStoreItem)) as NewStoreItem;
			newitem.index = i;
			// itemtype 0 sends the item to coinlistbuy and itemtype 1 to splistbuy in typebuy.
			newitem.itemtype = 0;
			newitem.itemid = string.Empty;
			if(DeviceInfo.Language() != LanguageDefin.Japanese){
				newitem.item_text = coinname_en [i];
				newitem.item_comment = coincomment_en [i];
			}else{
				newitem.item_text = coinname [i];
				newitem.item_comment = coincomment [i];
			}
		}		

		for (int i = 0; i < splist.Length; i++) {
			splist [i] = mainobj.transform.Find ("null/mask_special/list/" + splistname [i]).gameObject;
			NewStoreItem newitem = splist [i].AddComponent (typeof(NewStoreItem)) as NewStoreItem;
			newitem.index = i;
			newitem.itemtype = 1;
			newitem.itemid = string.Empty;
			if(DeviceInfo.Language() != LanguageDefin.Japanese){
				newitem.item_text = spname_en [i];
				newitem.item_comment = spcomment_en [i];
			}else{
				newitem.item_text = spname [i];
				newitem.item_comment = spcomment [i];
			}
		}

		(closebtn.GetComponent (typeof(Button)) as Button).onClick.AddListener (() => OnClose ());	
		(infobtn.GetComponent (typeof(Button)) as Button).onClick.AddListener (() => OnInfo ());
		(cointab.GetComponent (typeof(Toggle)) as Toggle).onValueChanged.AddListener ((flg) => OnTab1 (flg));
		(specialtab.GetComponent (typeof(Toggle)) as Toggle).onValueChanged.AddListener ((flg) => OnTab2 (flg));

		gacha_window = HelpUI.transform.Find ("Canvas/ui02_gacha").gameObject;
		gacha_anim = gacha_window.GetComponent ("Animator") as Animator;
		// With unscaled time, the gacha animation still plays while Time.timeScale is 0.
		gacha_anim.updateMode = AnimatorUpdateMode.UnscaledTime;
		GameObject gacha_image_buf = gacha_window.transform.Find ("null/thumb/image").gameObject;
		gacha_image = gacha_image_buf.GetComponent ("Image") as Image;
		Text gacha_textbuf2 = gacha_window.transform.Find ("null/Text02b").gameObject.GetComponent ("Text") as Text;
		gacha_textbuf2.text = "GET!!";
		gacha_window.SetActive (false);

		// state must be 0 before OnTab2 below, because the tab handlers ignore input in any other
		// state.
		state = 0;

		Toggle cointoggle = (Toggle)cointab.GetComponent (typeof(Toggle));
		cointoggle.isOn = false;
		Toggle splistoggle = (Toggle)specialtab.GetComponent (typeof(Toggle));
		splistoggle.isOn = true;
		// Opens on the special tab; OnTab2 sets state 4, so the next Update re-enables the buttons
		// and returns to 0.
		OnTab2 (true);
	}

	// Update is called once per frame
	public void Update () {
		// States: 0 idle, 1 waiting for the purchase, 2 checking success, 3 and 4 re-enable the
		// buttons, 10 to 12 show and close the gacha window.
		switch (state) {
		case 0:
			if (Input.GetKeyDown (KeyCode.Escape)) OnClose ();
			break;
		case 1:
			// now_tab is used rather than tab, although tab cannot change here because
			// OnTab1/OnTab2 require state 0.
			if (is_purchase_end (now_item, now_tab)) state++;
			break;
		case 2:
			if (is_purchase_success (now_item, now_tab)) {
				// The special tab's index 0 is the random prize, so it gets its own sound.
				if(now_tab == 1 && now_item.index == 0) MedalSound.MedalBraveGet();
				else MedalSound.Register ();
				// state is set to 3 before setresult, so the prize case in setresult can override
				// it with 10 and start the gacha sequence.
				state = 3;
				setresult (now_item, now_tab);
				StateSystem.GameSave ();
			} else state = 4;
			break;
		case 3:
			btninteractable (-1, true);
			state = 0;
			break;
		case 4:
			btninteractable (-1, true);
			state = 0;
			break;
		//ガチャ演出
		case 10:
			// Input is only read once the window is active; any touch or Escape ends the display.
			if (gacha_window.active) {
				bool endflg = false;
				endflg |= Input.GetKeyDown (KeyCode.Escape);
				endflg |= Input.touchCount > 0;
				if (endflg) state++;
			}
			break;
		case 11:
			gacha_window.SetActive (false);
			state++;
			break;
		case 12:
			btninteractable (-1, true);
			state = 0;
			// prizecomp is true only when adding the prize raised the effect count for that prize
			// type in setresult; the shop then closes and the collection window opens focused on
			// it.
			if (prizecomp) {
				mainobj.SetActive (false);
				PrizeCollectWindow.Show ();
				PrizeCollectWindow.SetFocus (prizetype);
				PrizeCollectWindow.SetBonusText (prizetype);
				MedalSound.LevelUp();
			}
			break;
		default:
			break;	
		}

		//コイン枚数更新
		updateCoinNum ();
	}

	/// <summary>
	/// Each open fetches a new ads index and re-reads all prices, so store prices that load late
	/// appear on the next open.
	/// </summary>
	private void _open () {
		QuabeviaTapjoy.EventShopIn ();
		adsindex = AutoEndStore.GetShopAds ();
		mainobj.SetActive (true);
		ProjManage.SetOptionInput ();
		QuabeviaAdManage.ReqReward ();
		_openSetItem ();
	}

	private void _openSetItem() {
		for (int i = 0; i < splist.Length; i++) {
			NewStoreItem newitem = splist [i].GetComponent (typeof(NewStoreItem)) as NewStoreItem;
			// Special items get a fixed coin cost, for example index 1 gives price_num 200 and
			// price "200".
			newitem.price_num = GetPurchasePrice (1, i);
			newitem.price = GetPriceString (1, i);
		}
		for (int i = 0; i < coinlist.Length; i++) {
			NewStoreItem newitem = coinlist [i].GetComponent (typeof(NewStoreItem)) as NewStoreItem;
			// Coin entries keep the price_num they already hold, since GetPrice reads it back from
			// the same NewStoreItem.
			newitem.price_num = GetPrice (0, i);
			newitem.price = GetPriceString (0, i);
		}
	}

	public static void StOnClose (){
		if (instance != null) {
			instance.OnClose ();
		}
	}
	
	public void OnClose () {
		// Resets state, so a purchase still waiting in state 1 or 2 is dropped without its result
		// being applied.
		state = 0;//状態初期化
		mainobj.SetActive (false);
		ProjManage.SetGameInput ();
	}
	public void OnInfo () {
		if(DeviceInfo.Language() == LanguageDefin.Japanese){
			AndroidMesWindow.SetMessage ("購入時の注意事項", "アプリを誤って削除してしまい\nバックアップデータが消えた場合\n購入したアイテムは戻ってきませんのでご注意ください。\nバックアップソフトなどを使いバックアップを取ることをおすすめいたします。");
		}else{
			AndroidMesWindow.SetMessage ("Attention", "Informal Noh play and accidentally deleted the application\nIf the backup data is gone\nPlease note that items purchased can not be restored.");
		}
	}
	public void OnTab1 (bool value) {
		Debug.Log("tab 1");
		// Clicks during a purchase or the gacha display are ignored, since state is then not 0.
		if (value && state == 0) {
			QuabeviaTapjoy.EventShopTab (1);
			tab = 0;
			coinmask.SetActive (true);
			specialmask.SetActive (false);
			// State 4 is reused here only so that the next Update re-enables the buttons of the
			// newly shown tab.
			state = 4;
		}
	}
	public void OnTab2 (bool value) {
		Debug.Log("tab 2");
		if (value && state == 0) {
			QuabeviaTapjoy.EventShopTab (2);
			tab = 1;
			coinmask.SetActive (false);
			specialmask.SetActive (true);
			state = 4;
		}
	}
	public void pay (NewStoreItem item) {
		// The price is looked up with the visible tab, while typebuy chooses the action from
		// item.itemtype.
		int price = GetPrice (tab, item.index);
		// A price above the total score ends the call before any state changes, so the button
		// stays usable.
		if (price > Score.GetTotalScore()) return;
		now_item = item;
		now_tab = tab;
		btninteractable (item.index, false);
		typebuy (item);
		state = 1;
	}
	

	/// <summary>
	/// Only the lists of the current tab are toggled; the close and info buttons always follow flg.
	/// </summary>
	public void btninteractable (int ignone, bool flg) {
		int i;
		switch (tab) {
		case 0:
			for (i = 0; i < coinlist.Length; i++)
				(coinlist[i].GetComponent (typeof(Button)) as Button).interactable = flg;
			break;
		case 1:
			for (i = 0; i < splist.Length; i++)
				(splist[i].GetComponent (typeof(Button)) as Button).interactable = flg;
			break;
		}
		(closebtn.GetComponent (typeof(Button)) as Button).interactable = flg;
		(infobtn.GetComponent (typeof(Button)) as Button).interactable = flg;
	}

	public void typebuy (NewStoreItem item) {
		switch (item.itemtype) {
		case 0:
			coinlistbuy (item.index);
			break;
		case 1:
			splistbuy (item.index);
			break;
		}
	}

	/// <summary>
	/// Index 0 opens the free offer and stops BGM, which setresult restarts after the offer view
	/// closes; indexes 1 to 5 buy product list entries 0 to 4.
	/// </summary>
	public void coinlistbuy (int index) {
		bool ret;
		switch (index) {
		case 0:
			QuabeviaTapjoy.ShowOffer ();
			MedalSound.BGMStopReq();
			break;
		case 1:
			ret = purchase_product (index, QuabeviaStoreReport.GetProductList (0), 1);
			break;
		case 2:
			ret = purchase_product (index, QuabeviaStoreReport.GetProductList (1), 1);
			break;
		case 3:
			ret = purchase_product (index, QuabeviaStoreReport.GetProductList (2), 1);
			break;
		case 4:
			ret = purchase_product (index, QuabeviaStoreReport.GetProductList (3), 1);
			break;
		case 5:
			ret = purchase_product (index, QuabeviaStoreReport.GetProductList (4), 1);
			break;

		}
	}

	/// <summary>
	/// Index 0 only rolls prizetype/prizeindex; the prize is granted and paid for later in
	/// setresult, after state 2 succeeds.
	/// </summary>
	public void splistbuy (int index) {
		bool ret;
		switch (index) {
		case 0:
			calcRandomPrize ();
			break;
		case 1:
			ret = purchase_product (index, QuabeviaStoreReport.GetProductList (5), 1);
			break;
		case 2:
			ret = purchase_product (index, QuabeviaStoreReport.GetProductList (6), 1);
			break;
		case 3:
			ret = purchase_product (index, QuabeviaStoreReport.GetProductList (7), 1);
			break;
		}
	}
	public bool coinlist_nobuy (int index) {
		bool ret = false;
		switch (index) {
		case 0:	
			if(!QuabeviaTapjoy.isOfferReady()){
				ret = true;
			}
			break;
		}
		return ret;
	}

	/// <summary>
	/// Index 0 always returns true, so updateBtnEnable always disables the random-prize entry; the
	/// multiplier entries are disabled while MedalGetMulti.state is not 0, and the vacuum entry
	/// while its flag is set.
	/// </summary>
	public bool splist_nobuy (int index) {
		bool ret = false;
		switch (index) {
		case 0:
			ret = true;
			break;
		case 1:	
			if(MedalGetMulti.state != 0) ret = true;
			break;
		case 2:	
			if(MedalGetMulti.state != 0) ret = true;
			break;
		case 3:	
			if(VacumBtn.GetVacumFlag()) ret = true;
			break;
		}
		return ret;
	}

	/// <summary>
	/// The branch follows the field tab: specials only record the item id and an event, coin packs
	/// start a consume request, and both paths return true.
	/// </summary>
	public bool purchase_product (int index, string id, int quantity) {
		if (tab != 0) {
			int price = GetPrice (tab, index);
			QuabeviaStoreReport.AddBuyItem (id);
			QuabeviaTapjoy.EventCoinShop (GetItemName (tab, index));
			return true;
		} else {
			GooglePlayIAB_v3.ConsumeRequest (id);
			return true;
		}
	}
	public bool is_purchase_end (NewStoreItem item, int purchase_tab) {
		bool ret = false;
		switch (purchase_tab) {
		case 0:
			switch (item.index) {
			case 0:
				ret = QuabeviaTapjoy.IsViewClosed();
				break;
			default:
				// A negative purchase result counts as still pending; 0 or above ends the wait.
				if (GooglePlayIAB_v3.GetPurchaseResult () >= 0) ret = true;
				break;
			}
			break;
		default:
			// For specials payresult is set to 1 here, so they end at once and is_purchase_success
			// then reports success.
			payresult = 1;
			if (payresult != 0) ret = true;
			break;
		}
		return ret;
	}
	
	public bool is_purchase_success (NewStoreItem item, int purchase_tab) {
		bool ret = false;
		switch (purchase_tab) {
		case 0:
			switch (item.index) {
			case 0:
				// The free offer counts as success once its view has closed, whatever happened
				// inside it.
				ret = true;
				break;
			default:
				if (GooglePlayIAB_v3.GetPurchaseResult () == 0) ret = true;
				break;
			}
			break;
		default:
			if (payresult == 1) ret = true;
			else ret = false;
			break;
		}
		return ret;
	}

	public void setresult (NewStoreItem item, int purchase_tab) {
		switch (purchase_tab) {
		case 0:
			switch (item.index) {
			case 0:
				QuabeviaTapjoy.ViewCloseEnd ();
				MedalSound.BGMPlayReq();
				break;
			case 1:
				// Paid coins go to Score.score_buy, for example index 3 adds 1900.
				Score.score_buy += 150;
				break;
			case 2:
				Score.score_buy += 850;
				break;
			case 3:
				Score.score_buy += 1900;
				break;
			case 4:
				Score.score_buy += 4200;
				break;
			case 5:
				Score.score_buy += 10000;
				break;
			}
			break;
		case 1:
			DateTime nowdate = DateTime.Now;
			// The special's coin cost is taken here, after success, for example COIN GETx3 calls
			// ScoreCount(-500).
			Score.ScoreCount (-GetPurchasePrice(purchase_tab, item.index));
			switch (item.index) {
			case 0:
				prizecomp = false;
				// The effect count is compared before and after adding the prize to detect a newly
				// completed set.
				int countFrom = PrizeManage.CheckPrizeEffectNum(prizetype);
				PrizeManage.AddPrizeOnly (prizetype, prizeindex);
				int countTo = PrizeManage.CheckPrizeEffectNum(prizetype);
				if(countTo > countFrom) prizecomp = true;
				QuabeviaTapjoy.EventPrize (prizetype, prizeindex);
				gacha_window.SetActive (true);
				gacha_image.sprite = GetGachaSprite (prizetype, prizeindex);
				gacha_anim.Play ("in");
				// Replaces the state 3 that Update set just before this call, so Update runs the
				// gacha states 10 to 12.
				state = 10;
				break;
			case 1:
				setcoin2Time();
				MedalGetMulti.SetCoinGet (2);
				StateSystem.shop_sp1_year = nowdate.Year;
				StateSystem.shop_sp1_month = nowdate.Month;
				StateSystem.shop_sp1_day = nowdate.Day;
				StateSystem.shop_sp1_hour = nowdate.Hour;
				StateSystem.shop_sp1_minute = nowdate.Minute;
				break;
			case 2:
				setcoin3Time();
				MedalGetMulti.SetCoinGet (3);
				StateSystem.shop_sp2_year = nowdate.Year;
				StateSystem.shop_sp2_month = nowdate.Month;
				StateSystem.shop_sp2_day = nowdate.Day;
				StateSystem.shop_sp2_hour = nowdate.Hour;
				StateSystem.shop_sp2_minute = nowdate.Minute;
				break;
			case 3:
				setmaelTime();
				// The number of fixed-update steps in 30 seconds, for example a fixedDeltaTime of
				// 0.02 gives 1500.
				int maelBaseFrame = (int)(30 / Time.fixedDeltaTime);
				VacumBtn.On (maelBaseFrame);
				// StateSystem keeps only year to minute; _GetShopTimeStamp rebuilds the time with
				// seconds set to 0.
				StateSystem.shop_sp3_year = nowdate.Year;
				StateSystem.shop_sp3_month = nowdate.Month;
				StateSystem.shop_sp3_day = nowdate.Day;
				StateSystem.shop_sp3_hour = nowdate.Hour;
				StateSystem.shop_sp3_minute = nowdate.Minute;
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Returns an empty string for the random prize (tab 1, index 0) and for any unknown tab or
	/// index.
	/// </summary>
	public string GetItemName (int tab, int index) {
		string ret = string.Empty;
		switch (tab) {
		case 0:
			switch (index) {
			case 0:
				ret = "tapjoy";
				break;
			case 1:
				ret = "coin1";
				break;
			case 2:
				ret = "coin2";
				break;
			case 3:
				ret = "coin3";
				break;
			case 4:
				ret = "coin4";
				break;
			case 5:
				ret = "coin5";
				break;
			}
			break;
		case 1:
			switch (index) {
			case 1:
				ret = "coingetx2";
				break;
			case 2:
				ret = "coingetx3";
				break;
			case 3:
				ret = "maelstrom";
				break;
			}
			break;
		}
		return ret;
	}

	/// <summary>
	/// Returns the price_num cached on the item, so the result depends on what _openSetItem last
	/// stored.
	/// </summary>
	public int GetPrice (int tab, int index) {
		NewStoreItem newitem = null;
		switch (tab) {
		case 0:
			newitem = coinlist [index].GetComponent (typeof(NewStoreItem)) as NewStoreItem;
			break;
		case 1:
			newitem = splist [index].GetComponent (typeof(NewStoreItem)) as NewStoreItem;
			break;
		}
		return newitem.price_num;
	}

	/// <summary>
	/// Maps adsindex 0 to 7 onto 30 to 100 in steps of 10, for example 3 gives 60; 8 gives 40 and
	/// any other value gives 30.
	/// </summary>
	public int AdsCoin () {
		int coinnum = 30;
		switch (adsindex) {
		case 0:
			coinnum = 30;
			break;
		case 1:
			coinnum = 40;
			break;
		case 2:
			coinnum = 50;
			break;
		case 3:
			coinnum = 60;
			break;
		case 4:
			coinnum = 70;
			break;
		case 5:
			coinnum = 80;
			break;
		case 6:
			coinnum = 90;
			break;
		case 7:
			coinnum = 100;
			break;
		case 8:
			coinnum = 40;
			break;
		}
		return coinnum;
	}
	

	public void updateCoinNum () {
		// Update calls this every frame, whatever the state.
		coinnum.text = Score.GetTotalScore().ToString();
	}

	public void updateBtnEnable () {
		for (int i = 0; i < coinlist.Length; i++) {
			if(coinlist_nobuy(i)) (coinlist[i].GetComponent (typeof(NewStoreItem)) as NewStoreItem).BtnDisable ();
			else (coinlist[i].GetComponent (typeof(NewStoreItem)) as NewStoreItem).BtnEnable ();
		}
		for (int i = 0; i < splist.Length; i++) {
			if(splist_nobuy(i)) (splist[i].GetComponent (typeof(NewStoreItem)) as NewStoreItem).BtnDisable ();
			else (splist[i].GetComponent (typeof(NewStoreItem)) as NewStoreItem).BtnEnable ();
		}
	}
	public void AllBtnDisable () {
		for (int i = 0; i < coinlist.Length; i++) {
			(coinlist[i].GetComponent (typeof(NewStoreItem)) as NewStoreItem).BtnDisable ();
		}
		for (int i = 0; i < splist.Length; i++) {
			(splist[i].GetComponent (typeof(NewStoreItem)) as NewStoreItem).BtnDisable ();
		}
	}

	/// <summary>
	/// For coin packs, the store price string is parsed as an integer; a parse failure or the free
	/// index 0 gives 0.
	/// </summary>
	public int GetPurchasePrice (int tab, int index) {
		int ret = 0;
		switch (tab) {
		case 0:
			switch (index) {
			case 0:
				break;
			default:
				// index-1 because coin entry 1 is product list entry 0, matching coinlistbuy.
				int.TryParse (GooglePlayIAB_v3.GetPrice (QuabeviaStoreReport.GetProductList (index-1), string.Empty), out ret);
				break;
			}
			break;
		case 1:
			switch (index) {
			case 0:
				ret = 100;
				break;
			case 1:
				ret = 200;
				break;
			case 2:
				ret = 500;
				break;
			case 3:
				ret = 500;
				break;
			}
			break;
		}
		return ret;
	}
	public string GetPriceString (int tab, int index) {
		string ret = string.Empty;
		switch (tab) {
		case 0:
			if(DeviceInfo.Language() == LanguageDefin.Japanese)ret = coinprice_str [index];
			else ret = coinprice_str_en [index];
			// This switch replaces the language choice above; index 0 always shows
			// coinprice_str[0].
			switch (index) {
			case 0:
				ret = coinprice_str [index];
				break;
			default:
				ret = GooglePlayIAB_v3.GetPrice (QuabeviaStoreReport.GetProductList(index-1), string.Empty);
				// The else pairs with the inner if, so either fallback label is used only when the
				// store returned an empty string.
				if(ret == string.Empty) if(DeviceInfo.Language() == LanguageDefin.Japanese)ret = coinprice_str [index];
				else ret = coinprice_str_en [index];
				break;
			}
			break;
		case 1:
			// Specials show their coin cost as text, for example index 0 shows "100".
			ret = GetPurchasePrice (tab, index).ToString();
			break;
		}
		return ret;
	}
	/// <summary>
	/// Each known sku adds the same coin count as the matching coinlist purchase; an unknown sku
	/// adds nothing, but the game is still saved.
	/// </summary>
	public void RestorePurchase (string sku) {
		if (sku == "proc_shop50") Score.score_buy += 150;
		if (sku == "proc_shop350") Score.score_buy += 850;
		if (sku == "proc_shop800") Score.score_buy += 1900;
		if (sku == "proc_shop1800") Score.score_buy += 4200;
		if (sku == "proc_shop4000") Score.score_buy += 10000;
		StateSystem.GameSave ();
	}

	public void setcoin2Time () {
		DateTime nowdate = DateTime.Now;
		coin2year = nowdate.Year;
		coin2month = nowdate.Month;
		coin2day = nowdate.Day;
		coin2hour = nowdate.Hour;
		coin2minute = nowdate.Minute;
		coin2sec = nowdate.Second;
	}
	public void setcoin3Time () {
		DateTime nowdate = DateTime.Now;
		coin3year = nowdate.Year;
		coin3month = nowdate.Month;
		coin3day = nowdate.Day;
		coin3hour = nowdate.Hour;
		coin3minute = nowdate.Minute;
		coin3sec = nowdate.Second;
	}
	public void setmaelTime () {
		DateTime nowdate = DateTime.Now;
		maelyear = nowdate.Year;
		maelmonth = nowdate.Month;
		maelday = nowdate.Day;
		maelhour = nowdate.Hour;
		maelminute = nowdate.Minute;
		maelsec = nowdate.Second;
	}

	public void calcRandomPrize () {
		// Random.Range with int bounds excludes the upper bound, so prizetype is 0 to 6 and
		// prizeindex below is 0 to 5.
		prizetype = UnityEngine.Random.Range (0, 7);
		if (prizetype >= 7) prizetype = 6;
		Debug.Log ("prizetype : " + prizetype);
		prizeindex = UnityEngine.Random.Range (0, 6);
		if (prizeindex >= 6) prizeindex = 5;
		Debug.Log ("prizeindex : " + prizeindex);
	}

	public Sprite GetGachaSprite (int type, int index) {
		Sprite ret = null;
		// Clamps only from above, so a negative type matches no case and the method returns null.
		if (type >= 7) type = 6;
		if (index >= 6) index = 5;
		switch (type) {
		case 0:
			ret = gacha_met_buf [index];
			break;
		case 1:
			ret = gacha_brecelet_buf [index];
			break;
		case 2:
			ret = gacha_armor_buf [index];
			break;
		case 3:
			ret = gacha_hummer_buf [index];
			break;
		case 4:
			ret = gacha_sword_buf [index];
			break;
		case 5:
			ret = gacha_shield_buf [index];
			break;
		case 6:
			ret = gacha_leg_buf [index];
			break;
		}
		return ret;
	}

	/// <summary>
	/// Without an instance this returns the current time, the same as an unknown index.
	/// </summary>
	public static DateTime GetShopTimeStamp (int index) {
		return (instance != null) ? instance._GetShopTimeStamp (index) : DateTime.Now;
	}

	public DateTime _GetShopTimeStamp (int index) {
		DateTime ret = DateTime.Now;
		switch (index) {
		case 1:
			// A stored month or day of 0 makes the DateTime constructor throw
			// ArgumentOutOfRangeException.
			ret = new DateTime(StateSystem.shop_sp1_year, StateSystem.shop_sp1_month
				, StateSystem.shop_sp1_day, StateSystem.shop_sp1_hour
				, StateSystem.shop_sp1_minute, 0);
			break;
		case 2:
			ret = new DateTime (StateSystem.shop_sp2_year, StateSystem.shop_sp2_month
				, StateSystem.shop_sp2_day, StateSystem.shop_sp2_hour
				, StateSystem.shop_sp2_minute, 0);
			break;
		case 3:
			ret = new DateTime (StateSystem.shop_sp3_year, StateSystem.shop_sp3_month
				, StateSystem.shop_sp3_day, StateSystem.shop_sp3_hour
				, StateSystem.shop_sp3_minute, 0);
			break;
		}
		return ret;
	}
}
