/*
 * Draws one row of the in-game shop and runs that row's purchase flow. SetType must run before the
 * row is used: it sets the item kind and row slot, lays out screen rects from the DeviceInfo scale
 * factors and sets the coin price. Each frame, OnGUI paints the row while Update steps an integer
 * state machine. From idle, a tap leads to a store or coin purchase through StoreGet, a Tapjoy
 * offer wall or a rewarded ad. Callers poll CheckPurchase to learn whether a flow is in progress.
 */
using UnityEngine;
using Prime31;

[System.Serializable]
public class StoreItem: MonoBehaviour {
	private Texture shoptex = null;
	private Material shopmat = null;
	private GUIStyle itemStyle;
	/// <summary>
	/// Item kind that selects icon, label, price source and purchase path: 1 to 5 and 10 show
	/// Google Play prices, 6 to 8 and 13 to 19 show coin prices, 99 is the offer wall and 100 the
	/// rewarded ad.
	/// </summary>
	public int item_type;
	/// <summary>
	/// 1-based row slot; each step moves the row 52 units down before height scaling, so index 1
	/// sits at y 60.
	/// </summary>
	public int index;
	/// <summary>
	/// Step of the Update state machine: 0 idle, 1 to 5 the purchase path, 6 destroy, 10 to 12
	/// offer wall, 20 and 21 rewarded ad.
	/// </summary>
	public int state;
	/// <summary>
	/// Chooses the rewarded-ad coin amount in AdsCoin; Awake does not reset it.
	/// </summary>
	public int adsindex;
	/// <summary>
	/// Set to 1 by the tap that starts a flow and cleared when the flow ends; the offer wall clears
	/// it as soon as the offer is shown.
	/// </summary>
	public int purchase_flg;
	/// <summary>
	/// Non-zero draws the grey overlay in OnGUI; exactly 1 also blocks taps in PushBtn.
	/// </summary>
	private int none_purchase;
	/// <summary>
	/// When 0, Update does nothing, but OnGUI still draws the row.
	/// </summary>
	private int enable = 1;
	/// <summary>
	/// Whole row rect in screen pixels; SetType replaces this default.
	/// </summary>
	private Rect base_pos = new Rect(20, 60, 256, 32);
	/// <summary>
	/// The UV rects below are fractions of the shop texture, as Graphics.DrawTexture takes them;
	/// this one is the top quarter strip used as the row background.
	/// </summary>
	private Rect base_uv = new Rect(0, (float)3 / 4, 1, (float)1 / 4);
	private Rect prize_base_pos = new Rect(25, 65, 64, 40);
	/// <summary>
	/// Rect of the grey overlay; SetType moves it onto the row and scales its size.
	/// </summary>
	private Rect none_pos = new Rect(0, 6, 255, 31);
	private Rect icon_pos = new Rect(60, 80, 64, 64);
	private Rect icon_coin_uv = new Rect(0, (float)5 / 8, (float)1 / 8, (float)1 / 8);
	private Rect icon_vacum_uv = new Rect((float)1 / 8, (float)5 / 8, (float)1 / 8, (float)1 / 8);
	private Rect icon_helm_uv = new Rect((float)4 / 8, (float)15 / 32, (float)2 / 8, (float)5 / 32);
	private Rect icon_bracelet_uv = new Rect((float)4 / 8, (float)10 / 32, (float)2 / 8, (float)5 / 32);
	private Rect icon_armor_uv = new Rect((float)6 / 8, (float)15 / 32, (float)2 / 8, (float)5 / 32);
	private Rect icon_shield_uv = new Rect((float)6 / 8, (float)10 / 32, (float)2 / 8, (float)5 / 32);
	private Rect icon_sword_uv = new Rect((float)0 / 8, (float)10 / 32, (float)2 / 8, (float)5 / 32);
	private Rect icon_hammer_uv = new Rect((float)2 / 8, (float)15 / 32, (float)2 / 8, (float)5 / 32);
	private Rect icon_boots_uv = new Rect((float)2 / 8, (float)10 / 32, (float)2 / 8, (float)5 / 32);

	private Rect coin50_uv = new Rect(0, (float)2 / 8, (float)1 / 8, (float)1 / 16);
	private Rect coin350_uv = new Rect((float)1 / 8, (float)2 / 8, 1.5F / 8, (float)1 / 16);
	private Rect coin800_uv = new Rect(2.5F / 8, (float)2 / 8, 1.5F / 8, (float)1 / 16);
	private Rect coin1800_uv = new Rect((float)4 / 8, (float)2 / 8, (float)2 / 8, (float)1 / 16);
	private Rect coin4000_uv = new Rect((float)6 / 8, (float)2 / 8, (float)2 / 8, (float)1 / 16);

	private Rect coinget2_uv = new Rect(0, (float)4 / 8, (float)1 / 8, (float)1 / 8);
	private Rect coinget3_uv = new Rect((float)1 / 8, (float)4 / 8, (float)1 / 8, (float)1 / 8);
	private Rect removead_uv = new Rect((float)6 / 8, (float)5 / 8, (float)1 / 8, (float)1 / 8);

	private Rect none_purchase_uv = new Rect(0, (float)15 / 32, (float)1 / 32, (float)1 / 32);
	private Color none_col;
	private string min_price = "￥100";
	/// <summary>
	/// Coin cost set by SetCoinPrice; it stays 0 for store-priced and free items.
	/// </summary>
	private int price_num;
	/// <summary>
	/// Resets flow state before SetType runs; none_col becomes a mid grey at 35% opacity, used for
	/// both the disabled overlay and the small coin price icon.
	/// </summary>
	public void Awake () {
		state = 0;
		purchase_flg = 0;
		none_purchase = 0;
		item_type = 0;
		index = 0;
		none_col.a = (float)0.35;
		none_col.g = (float)0.5;
		none_col.b = (float)0.5;
		none_col.r = (float)0.5;
		enable = 1;
	}

	/// <summary>
	/// OnGUI draws with this shared texture, material and style, so drawing relies on Start having
	/// run.
	/// </summary>
	public void Start () {
		shoptex = CommonObject.GetShopTexture ();
		shopmat = CommonObject.GetShopMaterial ();
		itemStyle = CommonObject.GetGUIStyle ();
	}

	public void OnDestroy () {

	}

	public void OnGUI () {
#region Draw
		// Orders this row among other OnGUI scripts; lower depth draws on top.
		GUI.depth = 4;

		// Icons and labels are drawn only in the Repaint pass, so this row handles no GUI input;
		// taps are read in PushBtn instead.
		if (Event.current.type == EventType.Repaint) {
			Graphics.DrawTexture (base_pos, shoptex, base_uv, 0, 0, 0, 0, shopmat);
			Rect pic_pos;
			// Icon choice: 1 to 5 coin; 6 vacuum; 7 and 8 coin with an x2 or x3 badge on the same
			// rect; 10 nothing; 13 to 19 a prize piece; 99 and 100 coin. Any other value draws no
			// icon.
			if (item_type <= 5) {
				Graphics.DrawTexture (icon_pos, shoptex, icon_coin_uv, 0, 0, 0, 0);
				pic_pos = icon_pos;
				pic_pos.y += (10 * DeviceInfo.ResolutionWidth);
			} else if (item_type <= 6) {
				Graphics.DrawTexture (icon_pos, shoptex, icon_vacum_uv, 0, 0, 0, 0);
			} else if (item_type <= 8) {
				Graphics.DrawTexture (icon_pos, shoptex, icon_coin_uv, 0, 0, 0, 0);
				Rect coins_pos = icon_pos;
				if (item_type == 7){
					Graphics.DrawTexture (icon_pos, shoptex, coinget2_uv, 0, 0, 0, 0);
				}else{
					Graphics.DrawTexture (icon_pos, shoptex, coinget3_uv, 0, 0, 0, 0);
				}
			} else {
				if (item_type == 10) {
				} else if (item_type <= 19) {
					switch(item_type){
					case 13: 
						Graphics.DrawTexture (icon_pos, shoptex, icon_helm_uv, 0, 0, 0, 0);
						break;
					case 14: 
						Graphics.DrawTexture (icon_pos, shoptex, icon_bracelet_uv, 0, 0, 0, 0);
						break;
					case 15: 
						Graphics.DrawTexture (icon_pos, shoptex, icon_armor_uv, 0, 0, 0, 0);
						break;
					case 16: 
						Graphics.DrawTexture (icon_pos, shoptex, icon_shield_uv, 0, 0, 0, 0);
						break;
					case 17: 
						Graphics.DrawTexture (icon_pos, shoptex, icon_sword_uv, 0, 0, 0, 0);
						break;
					case 18: 
						Graphics.DrawTexture (icon_pos, shoptex, icon_hammer_uv, 0, 0, 0, 0);
						break;
					case 19: 
						Graphics.DrawTexture (icon_pos, shoptex, icon_boots_uv, 0, 0, 0, 0);
						break;
					}

				} else if (item_type == 99) {
					Graphics.DrawTexture (icon_pos, shoptex, icon_coin_uv, 0, 0, 0, 0);
				} else if (item_type == 100) {
					Graphics.DrawTexture (icon_pos, shoptex, icon_coin_uv, 0, 0, 0, 0);
				}
			}

			string item_name = null;
			string item_name2 = null;
			string item_price = null;
			// Offsets are unscaled row units multiplied by the device factors: the name starts 75
			// units in, the price 195.
			float item_name_x = base_pos.x + 75 * DeviceInfo.ResolutionWidth;
			float item_name_Y = base_pos.y + 22 * DeviceInfo.ResolutionHeight;
			float item_price_x = base_pos.x + 195 * DeviceInfo.ResolutionWidth;
			float item_price_y = base_pos.y + 22 * DeviceInfo.ResolutionHeight;
			itemStyle.alignment = TextAnchor.UpperLeft;
			item_name2 = "";
			// Store-priced items ask GooglePlayIAB_v3.GetPrice for the SKU's price and pass a yen
			// fallback; coin-priced items show price_num; 99 and 100 show FREE.
			switch (item_type) {
			case 99:
				item_name = SelectText_Language ("FREE コイン", "COIN FREE");
				item_price = SelectText_Language ("FREE", "FREE");
				break;
			case 100:
				item_name = SelectText_Language ("GET " + AdsCoin () + " コイン", "COIN x " + AdsCoin ());
				item_price = SelectText_Language ("FREE", "FREE");
				break;
			case 1:
				item_name = SelectText_Language ("コイン 150枚", "COIN x150");
				item_price = GooglePlayIAB_v3.GetPrice ("proc_shop50", "¥100");
				break;
			case 2:
				item_name = SelectText_Language ("コイン 850枚", "COIN x850");
				item_price = GooglePlayIAB_v3.GetPrice ("proc_shop350", "¥500");
				break;
			case 3:
				// Types 3 to 5 start their price 5 units further left than the other types.
				item_price_x = base_pos.x + 190 * DeviceInfo.ResolutionWidth;
				item_name = SelectText_Language ("コイン 1900枚", "COIN x1900");
				item_price = GooglePlayIAB_v3.GetPrice ("proc_shop800", "¥1000");
				break;
			case 4:
				item_price_x = base_pos.x + 190 * DeviceInfo.ResolutionWidth;
				item_name = SelectText_Language ("コイン 4200枚", "COIN x4200");
				item_price = GooglePlayIAB_v3.GetPrice ("proc_shop1800", "¥1800");
				break;
			case 5:
				item_price_x = base_pos.x + 190 * DeviceInfo.ResolutionWidth;
				item_name = SelectText_Language ("コイン 10000枚", "COIN x10000");
				item_price = GooglePlayIAB_v3.GetPrice ("proc_shop4000", "¥4000");
				break;
			case 6:
				item_name = SelectText_Language ("メイルストロム", "Maelstrom");
				item_name2 = "";
				item_price = price_num.ToString ();
				break;
			case 7:
				item_name = SelectText_Language ("コインゲットx2", "COIN GETx2");
				item_price = price_num.ToString ();
				break;
			case 8:
				item_name = SelectText_Language ("コインゲットx3", "COIN GETx3");
				item_price = price_num.ToString ();
				break;
			case 10:
				item_name = SelectText_Language ("広告削除", "Remove ADS");
				item_price = GooglePlayIAB_v3.GetPrice ("procremove_ads", "¥100");
				break;
			case 13:
				item_name = SelectText_Language ("カブトセット", "Prizeset Helm");
				item_price = price_num.ToString ();
				break;
			case 14:
				item_name = SelectText_Language ("ブレスレットセット", "Prizeset Bracelet");
				item_price = price_num.ToString ();
				break;
			case 15:
				item_name = SelectText_Language ("ヨロイセット", "Prizeset Armor");
				item_price = price_num.ToString ();
				break;
			case 16:
				item_name = SelectText_Language ("シールドセット", "Prizeset Shield");
				item_price = price_num.ToString ();
				break;
			case 17:
				item_name = SelectText_Language ("ソードセット", "Prizeset Sword");
				item_price = price_num.ToString ();
				break;
			case 18:
				item_name = SelectText_Language ("ハンマーセット", "Prizeset Hammer");
				item_price = price_num.ToString ();
				break;
			case 19:
				item_name = SelectText_Language ("ブーツセット", "Prizeset Boots");
				item_price = price_num.ToString ();
				break;
			}
			// Types 6 through 20 get a small tinted coin icon 225 units in, 24 units square,
			// beside the price.
			if (item_type >= 6 && item_type <= 20)
			{
				Graphics.DrawTexture (
					new Rect (
						base_pos.x + 225 * DeviceInfo.ResolutionWidth, 
						base_pos.y + 18 * DeviceInfo.ResolutionHeight,
						24 * DeviceInfo.ResolutionWidth,
						24 * DeviceInfo.ResolutionHeight), shoptex, icon_coin_uv, 0, 0, 0, 0, none_col);
			}

			GUI.Label (new Rect (item_name_x, item_name_Y, 128 * DeviceInfo.ResolutionWidth, 64 * DeviceInfo.ResolutionHeight), item_name, itemStyle);
			GUI.Label (new Rect (item_name_x, item_name_Y + 14 * DeviceInfo.ResolutionHeight, 128 * DeviceInfo.ResolutionWidth, 64 * DeviceInfo.ResolutionHeight), item_name2, itemStyle);
			GUI.Label (new Rect (item_price_x, item_price_y, 64 * DeviceInfo.ResolutionWidth, 32 * DeviceInfo.ResolutionHeight), item_price, itemStyle);

			// Drawn last so the grey patch covers the icon and text of an unavailable row.
			if (none_purchase != 0) {
				Graphics.DrawTexture (none_pos, shoptex, none_purchase_uv, 0, 0, 0, 0, none_col);
			}
		}
#endregion
	}

	/// <summary>
	/// Runs one step of the row's flow per frame; the steps below follow the state numbers that
	/// PushBtn and ProductData set.
	/// </summary>
	public void Update () {
		if (enable == 0) {
			return;
		}
		switch(state) {
		case 0:
			// The row refreshes its availability before checking for a tap, so a tap in the frame
			// it becomes unavailable is ignored.
			PurchaseItemCtl ();
			PushBtn ();
			break;
		case 1:
			MedalSound.MenuSet ();
			// When the device reports it cannot make payments, a message is shown and state 5
			// waits for the player to close it.
			if (ProjManage.canmakePayment != 0) {
				ProductData ();
			} else {
				SetMessage ("購入", "App内での購入は許可されていません。", "Purchase", "In-app purchases are not allowed.");
				state = 5;
			}
			break;
		case 2:
			// A non-zero inapptest skips the wait for the product message.
			if (StoreGet.inapptest == 0) {
				if (CheckMessageEnd ()) {
					state++;
				}
			} else {
				state++;
			}
			break;
		case 3:
			InAppPurchase ();
			break;
		case 4:
			// Polled each frame until StoreGet reports the purchase finished.
			EndPurchase ();
			break;
		case 5:
			if (CheckMessageEnd ()) {
				Debug.Log ("メッセージ終了");
				purchase_flg = 0;
				state = 0;
			}
			break;
		case 6:
			// Reached through Delete; Update removes the whole GameObject, so no later step runs.
			Destroy (gameObject);
			break;
		case 10:
			// Music stops one frame before the offer opens, and state 12 polls until Tapjoy
			// reports the view closed, then restarts the music.
			MedalSound.BGMStopReq ();
			state++;
			break;
		case 11:
			state++;
			PocTapjoy.ShowOffer ();
			purchase_flg = 0;
			Debug.Log ("show offer");
			break;
		case 12:
			if (PocTapjoy.IsViewClosed ()) {
				PocTapjoy.ViewCloseEnd ();
				Debug.Log ("bgm replay");
				MedalSound.BGMPlayReq ();
				state = 0;
			}
			break;
		case 20:
			// May wait many frames for a reward ad to load; banners are hidden and music stopped
			// before it shows.
			if (PocAdManage.IsRewardLoaded ()) {
				PocAdManage.AllAdHide ();
				MedalSound.BGMStopReq ();
				PocAdManage.RewardShow ();
				state++;
			}
			break;
		case 21:
			if (PocAdManage.IsRewardEnd ()) {
				// Coins and reports are granted only for a successful view. On any ending, the
				// music and ads come back, purchase_flg is cleared and the row returns to idle.
				if (PocAdManage.IsRewardSuccess ()) {
					PocAdManage.ReqReward ();
					PocStoreReport.AddBuyItem ("proc_rewardad");
					PocStoreReport.AddRewardAd ();
					// Example: adsindex 2 adds 50 coins.
					Score.score += AdsCoin ();
					AutoEndStore.ShopReset ();
				}
				MedalSound.BGMPlayReq ();
				PocAdManage.AllAdShow ();
				purchase_flg = 0;
				state = 0;
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Updates none_purchase from game state each idle frame. Types 6 to 8, 10 and 13 to 19 only
	/// set it to 1 here, so they stay greyed unless SetNonePurchase(0) is called elsewhere; 99 and
	/// 100 follow ad readiness both ways.
	/// </summary>
	public virtual void PurchaseItemCtl () {
		switch (item_type) {
		case 6:
			if (VacumBtn.GetVacumFlag ()) {
				SetNonePurchase (1);
			}
			break;
		case 7:
			if (MedalGetMulti.state != 0) {
				SetNonePurchase (1);
			}
			break;
		case 8:
			if (MedalGetMulti.state != 0) {
				SetNonePurchase (1);
			}
			break;
		case 10:
			if (ProjManage.removeAds != 0) {
				SetNonePurchase (1);
			}
			break;
		case 13:
			// Prize types 13 to 19 check effect slots 0 to 6 and become unavailable once the count
			// reaches the level maximum.
			if (PrizeManage.CheckPrizeEffectNum (0) >= PrizeManage.GetPrizeLevelMax ()) {
				SetNonePurchase (1);
			}
			break;
		case 14:
			if (PrizeManage.CheckPrizeEffectNum (1) >= PrizeManage.GetPrizeLevelMax ()) {
				SetNonePurchase (1);
			}
			break;
		case 15:
			if (PrizeManage.CheckPrizeEffectNum (2) >= PrizeManage.GetPrizeLevelMax ()) {
				SetNonePurchase (1);
			}
			break;
		case 16:
			if (PrizeManage.CheckPrizeEffectNum (3) >= PrizeManage.GetPrizeLevelMax ()) {
				SetNonePurchase (1);
			}
			break;
		case 17:
			if (PrizeManage.CheckPrizeEffectNum (4) >= PrizeManage.GetPrizeLevelMax ()) {
				SetNonePurchase (1);
			}
			break;
		case 18:
			if (PrizeManage.CheckPrizeEffectNum (5) >= PrizeManage.GetPrizeLevelMax ()) {
				SetNonePurchase (1);
			}
			break;
		case 19:
			if (PrizeManage.CheckPrizeEffectNum (6) >= PrizeManage.GetPrizeLevelMax ()) {
				SetNonePurchase (1);
			}
			break;
		case 99:
			if (PocTapjoy.isOfferReady ()) {
				SetNonePurchase (0);
			} else {
				SetNonePurchase (1);
			}
			break;
		case 100:
			if (PocAdManage.IsRewardLoaded ()) {
				SetNonePurchase (0);
			} else {
				SetNonePurchase (1);
			}
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Starts a flow when a press lands on the price area of an available row.
	/// </summary>
	public virtual void PushBtn () {
		if (none_purchase == 1) {
			return;
		}
		if (Input.GetButtonDown ("Fire1")) {
			// Presses are ignored unless ProjManage.CheckOptionInput returns non-zero.
			if (ProjManage.CheckOptionInput () != 0) {
				Vector3 touch_pos = new Vector3 ();
				touch_pos = Input.mousePosition; /* 現在のスクリーン座標を取得。 */
				touch_pos.y = Screen.height - touch_pos.y; /* スクリーン座標は左下が原点なので、y座標を反転させる。 */
				// This rect's width and height hold the right and bottom edges, and the test
				// compares against them directly. Example: scale 1, screen width 640, index 1
				// gives a row at x 192, y 60, 256 by 64, so hits span x 365 to 448 and y 72 to
				// 124.
				Rect uv_pos = new Rect (
					              base_pos.x + 173 * DeviceInfo.ResolutionWidth,
					              base_pos.y + 12 * DeviceInfo.ResolutionHeight,
					              base_pos.x + base_pos.width,
					              base_pos.y + base_pos.height);
				if (uv_pos.x <= touch_pos.x &&
				   uv_pos.width >= touch_pos.x &&
				   uv_pos.y <= touch_pos.y &&
				   uv_pos.height >= touch_pos.y) {
					// Any hit moves idle to state 1; the free types then jump to their own
					// branches.
					purchase_flg = 1;
					state++;
					if (item_type == 99) {
						state = 10;
					} else if (item_type == 100) {
						Debug.Log ("reward push");
						state = 20;
					}
				}
			}
		}
	}
	/// <summary>
	/// Decides whether the product message is needed before buying.
	/// </summary>
	public virtual void ProductData () {
		int flag = 0;
		switch (item_type) {
		case 6:
		case 7:
		case 8:
		case 10:
			flag = 1;
			break;
		default:
			break;
		}

		GoogleSkuInfo sku_info = null;
		if (Application.platform == RuntimePlatform.IPhonePlayer && StoreGet.inapptest == 0 && flag == 1) {
		}
		// Coin packs and prize sets add one here and one below, reaching state 3 at once; types 6,
		// 7, 8 and 10 show SKU title and description and reach state 2 to wait for the message.
		switch (item_type) {
		case 1:
			state++;
			break;
		case 2:
			state++;
			break;
		case 3:
			state++;
			break;
		case 4:
			state++;
			break;
		case 5:
			state++;
			break;
		case 6:
			sku_info = GooglePlayIAB_v3.GetSkuInfo("piratesofcyclone");
			AndroidMesWindow.SetMessage(sku_info.title, sku_info.description);
			break;
		case 7:
			sku_info = GooglePlayIAB_v3.GetSkuInfo("piratesofcoin_get2");
			AndroidMesWindow.SetMessage(sku_info.title, sku_info.description);
			break;
		case 8:
			sku_info = GooglePlayIAB_v3.GetSkuInfo("piratesofcoin_get3");
			AndroidMesWindow.SetMessage(sku_info.title, sku_info.description);
			break;
		case 10:
			sku_info = GooglePlayIAB_v3.GetSkuInfo("procremove_ads");
			AndroidMesWindow.SetMessage(sku_info.title, sku_info.description);
			break;
		case 13:
			state++;
			break;
		case 14:
			state++;
			break;
		case 15:
			state++;
			break;
		case 16:
			state++;
			break;
		case 17:
			state++;
			break;
		case 18:
			state++;
			break;
		case 19:
			state++;
			break;
		}
		// Types that are not listed reach state 2 as well.
		state++;
	}

	/// <summary>
	/// Moves to state 4 first, then passes price_num to StoreGet and calls the grant for this type;
	/// unlisted types only advance.
	/// </summary>
	public virtual void InAppPurchase () {
		if (Application.platform == RuntimePlatform.IPhonePlayer && StoreGet.inapptest == 0) {
		}
		state++;
		StoreGet.price = price_num;
		switch (item_type) {
		case 1:
			StoreGet.GetCoinType1 ();
			break;
		case 2:
			StoreGet.GetCoinType2 ();
			break;
		case 3:
			StoreGet.GetCoinType3 ();
			break;
		case 4:
			StoreGet.GetCoinType4 ();
			break;
		case 5:
			StoreGet.GetCoinType5 ();
			break;
		case 6:
			StoreGet.GetVacuum ();
			break;
		case 7:
			StoreGet.GetCoinGet2 ();
			break;
		case 8:
			StoreGet.GetCoinGet3 ();
			break;
		case 10:
			StoreGet.GetCRemoveAds ();
			break;
		case 13:
			StoreGet.GetHelm ();
			break;
		case 14:
			StoreGet.GetBrecelet ();
			break;
		case 15:
			StoreGet.GetArmor ();
			break;
		case 16:
			StoreGet.GetShield ();
			break;
		case 17:
			StoreGet.GetSword ();
			break;
		case 18:
			StoreGet.GetHammer ();
			break;
		case 19:
			StoreGet.GetBoots ();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Coin costs: 6 and 7 cost 200, 8 costs 500, 13 to 19 cost 100, and all others 0.
	/// </summary>
	public virtual void SetCoinPrice () {
		price_num = 0;
		switch (item_type) {
		case 6:
			price_num = 200;
			break;
		case 7:
			price_num = 200;
			break;
		case 8:
			price_num = 500;
			break;
		case 13:
		case 14:
		case 15:
		case 16:
		case 17:
		case 18:
		case 19:
			price_num = 100;
			break;
		default:
			break;
		}
	}
		
	/// <summary>
	/// Marks the row unavailable when price_num exceeds Score.GetTotalScore, for example 500
	/// against 300; it never clears the flag.
	/// </summary>
	public virtual void CheckCoinPrice () {
		if (price_num > Score.GetTotalScore ()) {
			none_purchase = 1;
		}
	}

	/// <summary>
	/// Returns the row to idle once StoreGet.EndPurchase reports non-zero.
	/// </summary>
	public virtual void EndPurchase () {
		if (StoreGet.EndPurchase () != 0) {
			purchase_flg = 0;
			state = 0;
		}
	}

	/// <summary>
	/// Lays out the row for slot idx. Example: index 2 at scale 1 puts the row at y 60 + 52 = 112,
	/// centred by starting 128 units left of mid-screen; none_pos goes 14 units lower.
	/// </summary>
	public virtual void SetType (int type, int idx) {
		item_type = type;
		index = idx;
		base_pos = new Rect (Screen.width / 2f - 128 * DeviceInfo.ResolutionWidth, 60, 256, 64);
		base_pos.y += (52 * (index - 1));
		base_pos.y *= DeviceInfo.ResolutionHeight;
		base_pos.width *= DeviceInfo.ResolutionWidth;
		base_pos.height *= DeviceInfo.ResolutionHeight;
		none_pos.x = base_pos.x;
		none_pos.y = base_pos.y;
		none_pos.y += 14 * DeviceInfo.ResolutionHeight;
		none_pos.width *= DeviceInfo.ResolutionWidth;
		none_pos.height *= DeviceInfo.ResolutionHeight;
		base_uv = new Rect(0, (float)3 / 4, 1, (float)1 / 4);
		icon_pos = new Rect (Screen.width / 2f - 114 * DeviceInfo.ResolutionWidth, 75, 32, 32);
		icon_pos.y += (52 * (index - 1));
		icon_pos.y *= DeviceInfo.ResolutionHeight;
		icon_pos.width *= DeviceInfo.ResolutionWidth;
		icon_pos.height *= DeviceInfo.ResolutionHeight;
		// Prize types use a wider 64 by 40 icon that starts at the row's left edge.
		if (item_type >= 13 && item_type <= 50) {
			icon_pos = new Rect (Screen.width / 2f - 128 * DeviceInfo.ResolutionWidth, 70, 64, 40);
			icon_pos.y += (52 * (index - 1));
			icon_pos.y *= DeviceInfo.ResolutionHeight;
			icon_pos.width *= DeviceInfo.ResolutionWidth;
			icon_pos.height *= DeviceInfo.ResolutionHeight;
		}
		// Sets price_num, which OnGUI shows and InAppPurchase passes to StoreGet.
		SetCoinPrice ();
	}

	public virtual int CheckPurchase () {
		return purchase_flg;
	}

	/// <summary>
	/// Sets enable to 1 so that Update reaches state 6 and destroys the object.
	/// </summary>
	public virtual void Delete () {
		state = 6;
		enable = 1;
	}

	public virtual void SetNonePurchase (int flg) {
		none_purchase = flg;
	}

	/// <summary>
	/// Returns to idle and clears purchase_flg; none_purchase keeps its value.
	/// </summary>
	public virtual void ClrBtn () {
		state = 0;
		purchase_flg = 0;
	}

	public virtual void SetEnable (int flg) {
		enable = flg;
	}

	/// <summary>
	/// Language code 0 picks the Japanese text; any other code picks English.
	/// </summary>
	public virtual string SelectText_Language (string name_jp, string name_en) {
		if (DeviceInfo.Language () == 0) {
			return name_jp;
		} else {
			return name_en;
		}
	}

	/// <summary>
	/// adsindex 0 to 7 gives 30 plus 10 per step, up to 100; 8 gives 40, and any other value 30.
	/// </summary>
	public virtual int AdsCoin () {
		int ad_coin = 30;
		switch (adsindex) {
		case 0:
			ad_coin = 30;
			break;
		case 1:
			ad_coin = 40;
			break;
		case 2:
			ad_coin = 50;
			break;
		case 3:
			ad_coin = 60;
			break;
		case 4:
			ad_coin = 70;
			break;
		case 5:
			ad_coin = 80;
			break;
		case 6:
			ad_coin = 90;
			break;
		case 7:
			ad_coin = 100;
			break;
		case 8:
			ad_coin = 40;
			break;
		}
		return ad_coin;
	}

	/// <summary>
	/// Turns the message window's int result into a bool: 0 means still open.
	/// </summary>
	public virtual bool CheckMessageEnd () {
		if (AndroidMesWindow.CheckMessageEnd () == 0) {
			return false;
		} else {
			return true;
		}
	}
	#region MesWindow
	/// <summary>
	/// Picks the Japanese or English pair with the same language rule as SelectText_Language.
	/// </summary>
	private void SetMessage(string title, string mes, string title_en, string mes_en){
		if (DeviceInfo.Language () == 0) {
			AndroidMesWindow.SetMessage(title, mes);
		} else {
			AndroidMesWindow.SetMessage(title_en, mes_en);
		}
	}
	/// <summary>
	/// Same language choice as SetMessage.
	/// </summary>
	private void SetMessageWait(string title, string mes, string title_en, string mes_en){
		if (DeviceInfo.Language () == 0) {
			AndroidMesWindow.SetMessage(title, mes);
		} else {
			AndroidMesWindow.SetMessage(title_en, mes_en);
		}
	}
	#endregion
	public void Main(){}
}
