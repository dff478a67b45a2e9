/*
 * Runs a full-screen in-game store with three tabs, each filled with StoreItem clones of one
 * prefab. Start builds the layout and the first tab. OnGUI paints the background, the coin total,
 * the tab strip and the info mark. Update drives an integer state machine that shows a purchase
 * notice, polls tab, info, back and item presses, waits for the pressed control to finish, and
 * finally tears the store down. BtnCtl and BtnEnd share push_btn to hand a press from one frame to
 * later ones, and while one control is active the others are disabled.
 */
using UnityEngine;
using System;

[Serializable]
public class StoreWindow : MonoBehaviour
{
	public Texture backtex;
	public Texture statusbar;
	/// <summary>
	/// Texture holding the tab and info mark images; OnGUI reads it with tab_sel_uv, tab_nosel_uv
	/// and info_mark_uv.
	/// </summary>
	Texture shoptex;
	GUIStyle itemStyle;
	BackBtn backbtn;
	/// <summary>
	/// Cloned for every item. The clones live in item1 to item7, and any of those may be null,
	/// since tab 2 fills only three of them and SetTab clears them all, so every use checks them
	/// first.
	/// </summary>
	public StoreItem item_prefab;
	public StoreItem item1;
	public StoreItem item2;
	public StoreItem item3;
	public StoreItem item4;
	public StoreItem item5;
	public StoreItem item6;
	public StoreItem item7;

	/// <summary>
	/// Update phase: 0 entry, 1 waiting for the notice to close, 2 idle input polling, 3 waiting on
	/// a pressed control, 4 teardown, 6 rebuild after a tab change, 10 show the notice.
	/// </summary>
	public int state;
	/// <summary>
	/// -1 means nothing pressed, 0 the back button, 1 to 7 the matching item, and 100 the Escape
	/// key. BtnCtl sets it and BtnEnd reads it on the following frames.
	/// </summary>
	public int push_btn;
	/// <summary>
	/// Index 0 to 2 of the shown tab. Only CheckTabSelect changes it, and the items follow it only
	/// once Update's state 6 calls SetTab.
	/// </summary>
	int sel_tab;
	/// <summary>
	/// Fetched once in Start and passed only to item7 of tab 0.
	/// </summary>
	int ads_index;

	/// <summary>
	/// Screen rectangles in GUI coordinates, with the origin at the top-left. Start builds them
	/// from the screen size at that moment.
	/// </summary>
	Rect back_pos;
	Rect back_uv;
	Rect bar_pos;
	Rect bar_uv;
	Rect tab_pos1;
	Rect tab_pos2;
	Rect tab_pos3;
	Rect tab_nosel_uv;
	Rect tab_sel_uv;
	Rect info_pos;
	Rect info_mark_uv;

	public StoreWindow ()
	{
		// Normalized source rectangles within the textures, in the form Graphics.DrawTexture
		// takes. Unlike the positions built in Start, they do not depend on the screen.
		back_uv = new Rect (0.625f, 0.46875f, 0.25f, 0.03125f);
		bar_uv = new Rect (0.625f, 0.40625f, 0.03125f, 0.0625f);
		tab_nosel_uv = new Rect (0.25f, 0.625f, 0.25f, 0.125f);
		tab_sel_uv = new Rect (0.5f, 0.625f, 0.25f, 0.125f);
		info_mark_uv = new Rect (0.875f, 0.625f, 0.125f, 0.125f);
	}

	public virtual void Awake ()
	{
		// CheckTabSelect and CheckSelInfo react to clicks only while ProjManage.CheckOptionInput
		// is nonzero. State 4 calls SetGameInput before the object is destroyed.
		ProjManage.SetOptionInput ();
	}

	public virtual void Start ()
	{
		ads_index = AutoEndStore.GetShopAds ();
		backtex = CommonObject.GetTexture ();
		statusbar = CommonObject.GetTexture ();
		shoptex = CommonObject.GetShopTexture ();
		back_pos = new Rect( 0, 0, Screen.width, Screen.height );
		bar_pos = new Rect( 0, 0, Screen.width, 32 * DeviceInfo.ResolutionHeight );
		// Each tab is 64 units wide and the tabs sit edge to edge around the screen centre, with
		// the info mark 8 units right of the third. With ResolutionWidth 1 and a 640-wide screen,
		// the tabs span x 224–288, 288–352 and 352–416, and the info mark spans 424–456.
		tab_pos1 = new Rect( Screen.width * 0.5f - 96 * DeviceInfo.ResolutionWidth, 30 * DeviceInfo.ResolutionHeight, 64 * DeviceInfo.ResolutionWidth, 32 * DeviceInfo.ResolutionHeight );
		tab_pos2 = new Rect( Screen.width * 0.5f - 32 * DeviceInfo.ResolutionWidth, 30 * DeviceInfo.ResolutionHeight, 64 * DeviceInfo.ResolutionWidth, 32 * DeviceInfo.ResolutionHeight );
		tab_pos3 = new Rect( Screen.width * 0.5f + 32 * DeviceInfo.ResolutionWidth, 30 * DeviceInfo.ResolutionHeight, 64 * DeviceInfo.ResolutionWidth, 32 * DeviceInfo.ResolutionHeight );
		info_pos = new Rect( Screen.width * 0.5f + 104 * DeviceInfo.ResolutionWidth, 30 * DeviceInfo.ResolutionHeight, 32 * DeviceInfo.ResolutionWidth, 32 * DeviceInfo.ResolutionHeight );
		
		sel_tab = 0;
		// The public item fields are cleared first, so SetTab deletes nothing that was left in
		// them; SetTab then builds tab 0.
		item1 = null;
		item2 = null;
		item3 = null;
		item4 = null;
		item5 = null;
		item6 = null;
		item7 = null;
		SetTab( sel_tab );
		backbtn = PopUpManage.BackBtn ();
		backbtn.Put ();
		// Update begins in state 0 on its first frame.
		state = 0;
		push_btn = -1;		

		itemStyle = CommonObject.GetGUIStyle();
	}

	public virtual void OnGUI()
	{
		GUI.depth = 5;
		
		// Graphics.DrawTexture draws immediately, so it is limited to the Repaint pass; OnGUI also
		// runs for layout and input events.
		if ( Event.current.type.Equals( EventType.Repaint ) )
		{
			Graphics.DrawTexture( back_pos, backtex, back_uv, 0, 0, 0, 0 );
			Graphics.DrawTexture( bar_pos, statusbar, bar_uv, 0, 0, 0, 0 );
		
			string score_str = "Coin : " + Score.GetTotalScore ().ToString ();
			float x = 30 * DeviceInfo.ResolutionWidth;
			float y = 8 * DeviceInfo.ResolutionHeight;
			float w = 128 * DeviceInfo.ResolutionWidth;
			float h = 72 * DeviceInfo.ResolutionWidth;
			GUI.Label( new Rect( x, y, w, h ), score_str, itemStyle );
			
			// Each tab uses tab_sel_uv when it is the selected one and tab_nosel_uv otherwise. Its
			// label is then drawn on top, offset slightly into the tab.
			if ( sel_tab != 0 )
				Graphics.DrawTexture( tab_pos1, shoptex, tab_nosel_uv, 0, 0, 0, 0 );
			else
				Graphics.DrawTexture( tab_pos1, shoptex, tab_sel_uv, 0, 0, 0, 0 );

			score_str = "Coin";
			GUI.Label( new Rect( tab_pos1.x + 18 * DeviceInfo.ResolutionWidth, tab_pos1.y + 8 * DeviceInfo.ResolutionHeight, tab_pos1.xMax, tab_pos1.yMax ), score_str, itemStyle );

			if ( sel_tab != 1 )
				Graphics.DrawTexture( tab_pos2, shoptex, tab_nosel_uv, 0, 0, 0, 0 );
			else
				Graphics.DrawTexture( tab_pos2, shoptex, tab_sel_uv, 0, 0, 0, 0 );

			score_str = "Prize";
			GUI.Label( new Rect( tab_pos2.x + 16 * DeviceInfo.ResolutionWidth, tab_pos2.y + 8 * DeviceInfo.ResolutionHeight, tab_pos2.xMax, tab_pos2.yMax ), score_str, itemStyle );

			if ( sel_tab != 2 )
				Graphics.DrawTexture( tab_pos3, shoptex, tab_nosel_uv, 0, 0, 0, 0 );
			else
				Graphics.DrawTexture( tab_pos3, shoptex, tab_sel_uv, 0, 0, 0, 0 );

			score_str = "Special";
			GUI.Label( new Rect( tab_pos3.x + 12 * DeviceInfo.ResolutionWidth, tab_pos3.y + 8 * DeviceInfo.ResolutionHeight, tab_pos3.xMax, tab_pos3.yMax ), score_str, itemStyle );

			// CheckSelInfo detects clicks on this mark.
			Graphics.DrawTexture( info_pos, shoptex, info_mark_uv, 0, 0, 0, 0 );
		}
	}

	public virtual void  Update()
	{
		switch ( state )
		{
		// On a first visit (shop_info 0) this goes to state 10 to show the notice; later visits go
		// straight to 2. A nonzero CheckMessageEnd overrides this to 2 and sets shop_info so the
		// notice is not shown again. State 6 also returns here after each tab change, so ReqReward
		// runs again then.
		case 0:
			PocAdManage.ReqReward();
			if ( StateSystem.shop_info == 0 )
				state = 10;
			else
				state = 2;
			if ( iOSMesWindow.CheckMessageEnd () != 0 )
			{
				StateSystem.shop_info = 1;
				state = 2;
			}
			break;

		case 1:
			// Waits for the message opened in state 10 to report its end.
			if ( iOSMesWindow.CheckMessageEnd () != 0 )
			{
				StateSystem.shop_info = 1;
				state = 2;
			}
			break;

		case 2:
			// A tab click takes priority over an info click, and buttons are polled only when
			// neither was clicked this frame.
			if ( CheckTabSelect () != 0 )
			{
				MedalSound.ButtonTab();
				state = 6;
			}
			else if ( CheckSelInfo () != 0 )
			{
				MedalSound.MenuSet();
				// The info mark reopens the notice through state 10, then state 1, then back to 2.
				state = 10;
			}
			else
				BtnCtl ();
			break;
			
		case 3:
			// Reached from state 2 through the state++ at the end of BtnCtl.
			BtnEnd ();
			break;
			
		case 4:
			ProjManage.SetGameInput();
			if ( item1 )
				item1.Delete ();
			if ( item2 )
				item2.Delete ();
			if ( item3 )
				item3.Delete ();
			if ( item4 )
				item4.Delete ();
			if ( item5 )
				item5.Delete ();
			if ( item6 )
				item6.Delete ();
			if ( item7 )
				item7.Delete ();
			// The item clones are separate objects made by Instantiate, so they are deleted before
			// this object is destroyed.
			Destroy( gameObject );
			break;
			
		case 6:
			// Returns to state 0 rather than 2, so ReqReward and the shop_info check run once
			// more.
			SetTab( sel_tab );
			state = 0;
			break;
			
		case 10:
			// The text is chosen by device language: the Japanese text for JAPAN and the English
			// text otherwise. When ProjManage.paidflg is zero, a longer variant with an extra
			// paragraph is used. States 0 and 1 then poll iOSMesWindow.CheckMessageEnd for its
			// end.
			switch( DeviceInfo.Language () )
			{
			case DeviceInfo.LANGUAGE.JAPAN:
				if( ProjManage.paidflg != 0 )
					AndroidMesWindow.SetMessage ( "購入時の注意事項", "アプリを誤って削除してしまい\nバックアップデータが消えた場合\n購入したアイテムは戻ってきませんのでご注意ください。\nバックアップソフトなどを使いバックアップを取ることをおすすめいたします。" );
				else
					AndroidMesWindow.SetMessage ( "購入時の注意事項", "アプリを誤って削除してしまい\nバックアップデータが消えた場合\n購入したアイテムは戻ってきませんのでご注意ください。\nバックアップソフトなどを使いバックアップを取ることをおすすめいたします。\nただし、広告削除アイテムを購入した場合のみ\n再度ショップから購入ボタンを押していただくことで\n無料にて、広告削除アイテムをご購入いただけます。\n" );
				break;
			default:
				if( ProjManage.paidflg != 0 )
					AndroidMesWindow.SetMessage ( "Attention", "Informal Noh play and accidentally deleted the application\nIf the backup data is gone\nPlease note that items purchased can not be restored." );
				else
					AndroidMesWindow.SetMessage ( "Attention", "Informal Noh play and accidentally deleted the application\nIf the backup data is gone\nPlease note that items purchased can not be restored.\nHowever, if you purchased an item only remove ads\nYou can buy from the shop button again\nFree of charge, purchase items ads removed.\n" );
				break;
			}
			state = 1;
			break;
		}
	}

	public virtual void BtnCtl ()
	{
		// Reset every frame, so push_btn stays -1 unless something is pressed now. The checks run
		// in priority order, Escape, back button, then item1 to item7, and only the first match is
		// recorded.
		push_btn = -1;
		if ( Input.GetKey( KeyCode.Escape ) )
			push_btn = 100;
		else if ( backbtn.CheckBackControl () != 0 )
			push_btn = 0;
		else if ( item1 != null && item1.CheckPurchase () != 0 )
			push_btn = 1;
		else if ( item2 != null && item2.CheckPurchase () != 0 )
			push_btn = 2;
		else if ( item3 != null && item3.CheckPurchase () != 0 )
			push_btn = 3;
		else if ( item4 != null && item4.CheckPurchase () != 0 )
			push_btn = 4;
		else if ( item5 != null && item5.CheckPurchase () != 0 )
			push_btn = 5;
		else if ( item6 != null && item6.CheckPurchase () != 0 )
			push_btn = 6;
		else if ( item7 != null && item7.CheckPurchase () != 0 )
			push_btn = 7;
		// Any press disables the other controls, so only the pressed one keeps responding while
		// BtnEnd waits. The final state++ moves from 2 to 3.
		if ( push_btn >= 0 )
		{
			Debug.Log( "push btn : " + push_btn );
			switch ( push_btn )
			{
			// The back and Escape paths clear and disable items 2 to 7; the back button itself
			// stays enabled.
			case 0:
			case 100:
				if ( item2 )
				{
					item2.ClrBtn ();
					item2.SetEnable (0);
				}
				if ( item3 )
				{
					item3.ClrBtn ();
					item3.SetEnable (0);
				}
				if ( item4 )
				{
					item4.ClrBtn ();
					item4.SetEnable (0);
				}
				if ( item5 )
				{
					item5.ClrBtn ();
					item5.SetEnable (0);
				}
				if ( item6 )
				{
					item6.ClrBtn ();
					item6.SetEnable (0);
				}
				if ( item7 )
				{
					item7.ClrBtn ();
					item7.SetEnable (0);
				}
				break;

			case 1:
				// Each item press disables the back button plus every item other than the pressed
				// one, calling ClrBtn before SetEnable(0).
				backbtn.SetEnable (0);
				if ( item2 )
				{
					item2.ClrBtn ();
					item2.SetEnable (0);
				}
				if ( item3 )
				{
					item3.ClrBtn ();
					item3.SetEnable (0);
				}
				if ( item4 )
				{
					item4.ClrBtn ();
					item4.SetEnable (0);
				}
				if ( item5 )
				{
					item5.ClrBtn ();
					item5.SetEnable (0);
				}
				if ( item6 )
				{
					item6.ClrBtn ();
					item6.SetEnable (0);
				}
				if ( item7 )
				{
					item7.ClrBtn ();
					item7.SetEnable (0);
				}
				break;
				
			case 2:
				backbtn.SetEnable (0);
				if ( item1 )
				{
					item1.ClrBtn ();
					item1.SetEnable (0);
				}
				if ( item3 )
				{
					item3.ClrBtn ();
					item3.SetEnable (0);
				}
				if ( item4 )
				{
					item4.ClrBtn ();
					item4.SetEnable (0);
				}
				if ( item5 )
				{
					item5.ClrBtn ();
					item5.SetEnable (0);
				}
				if ( item6 )
				{
					item6.ClrBtn ();
					item6.SetEnable (0);
				}
				if ( item7 )
				{
					item7.ClrBtn ();
					item7.SetEnable (0);
				}
				break;
				
			case 3:
				backbtn.SetEnable (0);
				if ( item1 )
				{
					item1.ClrBtn ();
					item1.SetEnable (0);
				}
				if ( item2 )
				{
					item2.ClrBtn ();
					item2.SetEnable (0);
				}
				if ( item4 )
				{
					item4.ClrBtn ();
					item4.SetEnable (0);
				}
				if ( item5 )
				{
					item5.ClrBtn ();
					item5.SetEnable (0);
				}
				if ( item6 )
				{
					item6.ClrBtn ();
					item6.SetEnable (0);
				}
				if ( item7 )
				{
					item7.ClrBtn ();
					item7.SetEnable (0);
				}
				break;
				
			case 4:
				backbtn.SetEnable (0);
				if ( item1 )
				{
					item1.ClrBtn ();
					item1.SetEnable (0);
				}
				if ( item2 )
				{
					item2.ClrBtn ();
					item2.SetEnable (0);
				}
				if ( item3 )
				{
					item3.ClrBtn ();
					item3.SetEnable (0);
				}
				if ( item5 )
				{
					item5.ClrBtn ();
					item5.SetEnable (0);
				}
				if ( item6 )
				{
					item6.ClrBtn ();
					item6.SetEnable (0);
				}
				if ( item7 )
				{
					item7.ClrBtn ();
					item7.SetEnable (0);
				}
				break;
				
			case 5:
				backbtn.SetEnable (0);
				if ( item1 )
				{
					item1.ClrBtn ();
					item1.SetEnable (0);
				}
				if ( item2 )
				{
					item2.ClrBtn ();
					item2.SetEnable (0);
				}
				if ( item3 )
				{
					item3.ClrBtn ();
					item3.SetEnable (0);
				}
				if ( item4 )
				{
					item4.ClrBtn ();
					item4.SetEnable (0);
				}
				if ( item6 )
				{
					item6.ClrBtn ();
					item6.SetEnable (0);
				}
				if ( item7 )
				{
					item7.ClrBtn ();
					item7.SetEnable (0);
				}
				break;

			case 6:
				backbtn.SetEnable (0);
				if ( item1 )
				{
					item1.ClrBtn ();
					item1.SetEnable (0);
				}
				if ( item2 )
				{
					item2.ClrBtn ();
					item2.SetEnable (0);
				}
				if ( item3 )
				{
					item3.ClrBtn ();
					item3.SetEnable (0);
				}
				if ( item4 )
				{
					item4.ClrBtn ();
					item4.SetEnable (0);
				}
				if ( item5 )
				{
					item5.ClrBtn ();
					item5.SetEnable (0);
				}
				if ( item7 )
				{
					item7.ClrBtn ();
					item7.SetEnable (0);
				}
				break;

			case 7:
				backbtn.SetEnable (0);
				if ( item1 )
				{
					item1.ClrBtn ();
					item1.SetEnable (0);
				}
				if ( item2 )
				{
					item2.ClrBtn ();
					item2.SetEnable (0);
				}
				if ( item3 )
				{
					item3.ClrBtn ();
					item3.SetEnable (0);
				}
				if ( item4 )
				{
					item4.ClrBtn ();
					item4.SetEnable (0);
				}
				if ( item5 )
				{
					item5.ClrBtn ();
					item5.SetEnable (0);
				}
				if ( item6 )
				{
					item6.ClrBtn ();
					item6.SetEnable (0);
				}
				break;
			}
			state++;
		}
	}
	
	public virtual void BtnEnd ()
	{
		// Called every frame in state 3 until the pressed control finishes. An item index in
		// push_btn was only set while that item existed, and SetTab does not run in state 3, so
		// the item is still present here.
		switch ( push_btn )
		{
		case 0:
			// Waits for backbtn.CheckBack to become nonzero; state then becomes 4, which closes
			// the store.
			if ( backbtn.CheckBack () != 0 )
				state++;
			break;

		case 1:
			// An item is done once CheckPurchase drops back to 0, which returns to idle state 2.
			// For example, when item3 is pressed, push_btn is 3 and state stays 3 each frame until
			// item3.CheckPurchase() returns 0; state then becomes 2 and everything is re-enabled.
			if ( item1.CheckPurchase () == 0 )
				state = 2;
			break;

		case 2:
			if ( item2.CheckPurchase () == 0 )
				state = 2;
			break;

		case 3:
			if ( item3.CheckPurchase () == 0 )
				state = 2;
			break;

		case 4:
			if ( item4.CheckPurchase () == 0 )
				state = 2;
			break;

		case 5:
			if ( item5.CheckPurchase () == 0 )
				state = 2;
			break;

		case 6:
			if ( item6.CheckPurchase () == 0 )
				state = 2;
			break;

		case 7:
			if ( item7.CheckPurchase () == 0 )
				state = 2;
			break;
            
		case 100:
			// Escape needs no waiting: the back button is cleared and state becomes 4 in the same
			// frame.
			backbtn.BtnClear ();
			state++;
			break;
		}
		
		// Runs whenever the wait ended this frame, with state 2 or 4, so controls are re-enabled
		// even on the way to teardown.
		if ( state != 3 )
		{
			Debug.Log( "end btn " + state );
			backbtn.SetEnable (1);
			if ( item1 )
				item1.SetEnable (1);
			if ( item2 )
				item2.SetEnable (1);
			if ( item3 )
				item3.SetEnable (1);
			if ( item4 )
				item4.SetEnable (1);
			if ( item5 )
				item5.SetEnable (1);
			if ( item6 )
				item6.SetEnable (1);
			if ( item7 )
				item7.SetEnable (1);
		}
	}

	public virtual void SetTab (int tab)
	{
		// Every current item is deleted and nulled before the new set is created, so no clone from
		// the previous tab survives.
		if ( item1 )
			item1.Delete ();
		if ( item2 )
			item2.Delete ();
		if ( item3 )
			item3.Delete ();
		if ( item4 )
			item4.Delete ();
		if ( item5 )
			item5.Delete ();
		if ( item6 )
			item6.Delete ();
		if ( item7 )
			item7.Delete ();
		item1 = null;
		item2 = null;
		item3 = null;
		item4 = null;
		item5 = null;
		item6 = null;
		item7 = null;
		// All items are created at the world origin. SetActive(true) follows each Instantiate
		// because a clone copies the prefab's active state.
		Vector3 pos = new Vector3( 0, 0, 0 );
		switch ( tab )
		{
		case 0:
			// Tab 0 has seven items. item6 and item7 are created first with types 99 and 100, then
			// item1 to item5 with types 1 to 5, and the second SetType argument runs 1 to 7 in
			// creation order.
			item6 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item6.gameObject.SetActive( true );
			item6.SetType( 99, 1 );
			item7 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item7.gameObject.SetActive( true );
			item7.SetType( 100, 2 );
			item7.adsindex = ads_index;
			
			item1 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item1.gameObject.SetActive( true );
			item1.SetType( 1, 3 );
			item2 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item2.gameObject.SetActive( true );
			item2.SetType( 2, 4 );
			item3 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item3.gameObject.SetActive( true );
			item3.SetType( 3, 5 );
			item4 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item4.gameObject.SetActive( true );
			item4.SetType( 4, 6 );
			item5 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item5.gameObject.SetActive( true );
			item5.SetType( 5, 7 );
			break;
		
		case 1:
			// Tab 1 gives item1 to item7 types 13 to 19, matched to prize indexes 0 to 6. An item
			// gets SetNonePurchase(1) once its prize effect count reaches
			// PrizeManage.GetPrizeLevelMax, and CheckCoinPrice runs after that check for every
			// item.
			item1 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item1.gameObject.SetActive( true );
			item1.SetType( 13, 1 );
			if ( PrizeManage.CheckPrizeEffectNum ( 0 ) >= PrizeManage.GetPrizeLevelMax () )
				item1.SetNonePurchase (1);
			item1.CheckCoinPrice ();
			item2 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item2.gameObject.SetActive( true );
			item2.SetType( 14, 2 );
			if ( PrizeManage.CheckPrizeEffectNum ( 1 ) >= PrizeManage.GetPrizeLevelMax () )
				item2.SetNonePurchase (1);
			item2.CheckCoinPrice ();
			item3 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item3.gameObject.SetActive( true );
			item3.SetType( 15, 3 );
			if ( PrizeManage.CheckPrizeEffectNum ( 2 ) >= PrizeManage.GetPrizeLevelMax () )
				item3.SetNonePurchase (1);
			item3.CheckCoinPrice ();
			item4 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item4.gameObject.SetActive( true );
			item4.SetType( 16, 4 );
			if ( PrizeManage.CheckPrizeEffectNum ( 3 ) >= PrizeManage.GetPrizeLevelMax () )
				item4.SetNonePurchase (1);
			item4.CheckCoinPrice ();
			item5 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item5.gameObject.SetActive( true );
			item5.SetType( 17, 5 );
			if ( PrizeManage.CheckPrizeEffectNum ( 4 ) >= PrizeManage.GetPrizeLevelMax () )
				item5.SetNonePurchase (1);
			item5.CheckCoinPrice ();
			item6 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item6.gameObject.SetActive( true );
			item6.SetType( 18, 6 );
			if ( PrizeManage.CheckPrizeEffectNum ( 5 ) >= PrizeManage.GetPrizeLevelMax () )
				item6.SetNonePurchase (1);
			item6.CheckCoinPrice ();
			item7 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item7.gameObject.SetActive( true );
			item7.SetType( 19, 7 );
			if ( PrizeManage.CheckPrizeEffectNum ( 6 ) >= PrizeManage.GetPrizeLevelMax () )
				item7.SetNonePurchase (1);
			item7.CheckCoinPrice ();
			break;
			
		case 2:
			// Tab 2 has only three items, with types 7, 8 and 6, and item4 to item7 stay null.
			// Items 1 and 2 are blocked while MedalGetMulti.state is nonzero; item3 is blocked
			// while VacumBtn's flag is set or CheckOn is nonzero.
			item1 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item1.gameObject.SetActive( true );
			item1.SetType( 7, 1 );
			if ( MedalGetMulti.state != 0 )
				item1.SetNonePurchase (1);
			item1.CheckCoinPrice ();
			item2 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item2.gameObject.SetActive( true );
			item2.SetType( 8, 2 );
			if ( MedalGetMulti.state != 0 )
				item2.SetNonePurchase (1);
			item2.CheckCoinPrice ();
			item3 = (StoreItem)Instantiate( item_prefab, pos, Quaternion.identity );
			item3.gameObject.SetActive( true );
			item3.SetType( 6, 3 );
			if ( VacumBtn.GetVacumFlag () || VacumBtn.CheckOn () != 0 )
				item3.SetNonePurchase (1);
			item3.CheckCoinPrice ();
			break;
		}
	}
	
	/// <summary>
	/// Returns 1 and updates sel_tab when a different tab is clicked this frame. Clicking the tab
	/// that is already selected returns 0, so nothing is rebuilt.
	/// </summary>
	public virtual int CheckTabSelect ()
	{
		int ctab = 0;
		
		if ( Input.GetButtonDown( "Fire1" ) && ProjManage.CheckOptionInput () != 0 )
		{
			Vector3 pos;
			pos = Input.mousePosition;
			// Input.mousePosition has its origin at the bottom-left while the rects use the
			// top-left, so y is flipped. With a 480-high screen, mouse y 440 becomes 40, which
			// falls inside the tab row 30–62 at ResolutionHeight 1.
			pos.y = Screen.height - pos.y;
			// Edges count as inside, so on the shared edge of two tabs the first unselected tab in
			// this order wins.
			if ( sel_tab != 0 &&
			    tab_pos1.x <= pos.x && tab_pos1.x + tab_pos1.width >= pos.x &&
			    tab_pos1.y <= pos.y && tab_pos1.y + tab_pos1.height >= pos.y )
			{
				sel_tab = 0;
				ctab = 1;
			}
			else if ( sel_tab != 1 &&
			    tab_pos2.x <= pos.x && tab_pos2.x + tab_pos2.width >= pos.x &&
			    tab_pos2.y <= pos.y && tab_pos2.y + tab_pos2.height >= pos.y )
			{
				sel_tab = 1;
				ctab = 1;
			}
			else if ( sel_tab != 2 &&
			    tab_pos3.x <= pos.x && tab_pos3.x + tab_pos3.width >= pos.x &&
			    tab_pos3.y <= pos.y && tab_pos3.y + tab_pos3.height >= pos.y )
			{
				sel_tab = 2;
				ctab = 1;
			}
		}
		
		return ctab;
	}

	/// <summary>
	/// Uses the same hit test for the info mark but has no selected-state check, so every click on
	/// it returns 1.
	/// </summary>
	public virtual int CheckSelInfo ()
	{
		int ctab = 0;
		
		if ( Input.GetButtonDown( "Fire1" ) && ProjManage.CheckOptionInput () != 0 )
		{
			Vector3 pos;
			pos = Input.mousePosition;
			pos.y = Screen.height - pos.y;
			if ( info_pos.x <= pos.x && info_pos.x + info_pos.width >= pos.x &&
			    info_pos.y <= pos.y && info_pos.y + info_pos.height >= pos.y )
				ctab = 1;
		}
		
		return ctab;
	}

	public virtual void Main()
	{
	}
}
