/*
 * Runs one store entry button. Start looks up child Text objects at fixed paths, fills them from
 * the inspector fields and routes clicks to NewStoreUI.ItemPay. Update must come after Start,
 * because it uses the button and price text that Start stores. Each frame it re-shows the price.
 * For itemtype 1, it enables the button only when total medals cover the coin cost and any daily
 * cooldown has ended.
 */
using System;
using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.

public class NewStoreItem : MonoBehaviour {

	public int index;
	public int itemtype;//0:medal, 1:function,  3:addon
	public string itemid;   //付属品を決める
	public string price;
	public int	price_num;

	public string item_text;
	public string item_comment;

 	// GUIオブジェクト
 	public GameObject time;
	public Text time_text;

	public bool once_day;
	public Button button;
	public bool			button_enable_buffer;
	
	public Animator anima;
	public Text coinobj;

  // Use this for initialization
  	public void Start () {
		button = gameObject.GetComponent(typeof(Button)) as Button;
		((Button)gameObject.GetComponent(typeof(Button))).onClick.AddListener(OnItemClick);
		Text text = (Text)transform.Find("Text").gameObject.GetComponent(typeof(Text));
		Text tc = (Text)transform.Find("Text_cont").gameObject.GetComponent(typeof(Text));
		Text tb = null;
		if(transform.Find("btn_addon/Text_btn"))
		{
			tb = (Text)transform.Find("btn_addon/Text_btn").gameObject.GetComponent(typeof(Text));
			tb.text = price;
		}
		coinobj = (Text)transform.Find("btn/Text_btn").gameObject.GetComponent(typeof(Text));

		text.text = item_text;
		tc.text = item_comment;
		coinobj.text = price;

		once_day=false;
		// An item counts as once per day only if it has a "time" child. That child shows the
		// remaining cooldown.
		if(transform.Find("time"))
		{
			time = transform.Find("time").gameObject;
			time_text = (Text)transform.Find("time/Text_btn").gameObject.GetComponent(typeof(Text));
			once_day=true;
		}
		anima = gameObject.GetComponent( typeof(Animator) ) as Animator;
		// Unscaled time keeps the animation running while Time.timeScale is 0.
		anima.updateMode = AnimatorUpdateMode.UnscaledTime;
		button_enable_buffer = button.enabled;
	}

	public void Update () {
		coinobj.text = price;
		switch(itemtype)
		{
			case 0:
				break;
			case 1:
				if(once_day)
				{
					// The item is available 4 hours after its timestamp. Example: stamped at
					// 10:00, it reopens after 14:00.
					if(DateTime.Now > NewStoreUI.GetShopTimeStamp(index).AddHours(4))
					{
						time.SetActive(false);
						if(NewStoreUI.GetPriceCoin(1,index) <= Score.GetTotalScore()) SetEnable(true);
						else SetEnable(false);
					}
					else
					{
						time.SetActive(true);
						SetEnable(false);
						DateTime time_buff = NewStoreUI.GetShopTimeStamp(index).AddHours(4);
						TimeSpan time_calc = time_buff - DateTime.Now;
						// Only the Hours and Minutes parts are shown. For example, 2 hours 30
						// minutes left reads "2h 30m".
						if(DeviceInfo.Language() == LanguageDefin.Japanese) time_text.text = "あと"+time_calc.Hours+"時間"+time_calc.Minutes+"分";
						else	time_text.text = time_calc.Hours+"h "+time_calc.Minutes+"m";
					}
		
		
					// This runs after the cooldown and cost checks, so it can still disable the
					// button. Indexes 1 and 2 turn off while MedalGetMulti.state is nonzero, and
					// index 3 turns off while the vacuum flag is set.
					switch(index)
					{
						case 1:
						case 2:
							if(MedalGetMulti.state != 0)		SetEnable(false);
							break;
						case 3:
							if(VacumBtn.GetVacumFlag()) SetEnable(false);
							break;
					}
				}
				else {
					if(NewStoreUI.GetPriceCoin(1,index) <= Score.GetTotalScore()) SetEnable(true);
					else SetEnable(false);
				}
				break;
			case 2:
				break;
		}

	}
  	
	public void OnItemClick(){
		NewStoreUI.ItemPay(this);


	}
	public void BtnEnable()
	{
		UnityEngine.UI.Button button = gameObject.GetComponent(typeof(Button)) as Button;
		button.interactable=true;
	}
	public void BtnDisable()
	{
		UnityEngine.UI.Button button = gameObject.GetComponent(typeof(Button)) as Button;
		button.interactable=false;
	}
	/// <summary>
	/// Stores the flag and applies it to interactable on every call.
	/// </summary>
	public void SetEnable(bool flg)
	{
		if(button_enable_buffer != flg) button_enable_buffer = flg;
		button.interactable=button_enable_buffer;
	}
}
