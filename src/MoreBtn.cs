/*
 * Runs the title screen's extra button through a state machine. In state 0, Update decides whether
 * today's 15-coin reward is offered. BtnOn either shows a thank-you message (state 1) or goes
 * straight to the link (state 2). State 1 waits for the message to end, then adds the coins,
 * stores the time and saves. State 2 opens the link, hides the balloon and returns to state 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable()]
public class MoreBtn : MonoBehaviour
{
	private int state;
	private int present_flg;
	private Rect more_pos;
	private Button moreBtn;
	private GameObject balloon;
 
	public virtual void  Awake (){
		present_flg = 0;
	}

  public virtual void  Start (){
		moreBtn = GameObject.Find ("/TitleUI/Canvas/ui00_title/RB").GetComponent (typeof(Button)) as Button;
    moreBtn.onClick.AddListener(BtnOn);
		balloon = moreBtn.transform.Find ("balloon").gameObject;
		state = 0;
		iOSMesWindow.Initialize ();
		TitleStateSystem.TitleLoad ();
	}

	public virtual void  OnDestroy () {
		iOSMesWindow.MesRelease ();
	}

	// Update is called once per frame
	public virtual void  Update () {
		switch (state) {
		case 0:
			present_flg = 0;
			// Offered only when save_flg is nonzero and either no time has been stored yet (year
			// 0) or CheckTime finds a later calendar day.
			if (TitleStateSystem.save_flg != 0) {
				if (TitleStateSystem.more_year == 0 || CheckTime () != 0)
      {
					present_flg = 1;
          balloon.SetActive(true);
      }
			}
			break;
		case 1:
			if (iOSMesWindow.CheckMessageEnd () != 0) {
				TitleStateSystem.coin += 15;
				System.DateTime ct = System.DateTime.Now;
				TitleStateSystem.more_year = ct.Year;
				TitleStateSystem.more_month = ct.Month;
				TitleStateSystem.more_day = ct.Day;
				TitleStateSystem.more_hour = ct.Hour;
				TitleStateSystem.more_minute = ct.Minute;
				TitleStateSystem.TitleSave ();
				// State 2 runs on the next frame, so the link opens only after the coins are
				// saved.
				state++;
			}
			break;
		case 2:
			MelletiaAd.MoreClickURL ();
			balloon.SetActive(false);
			state = 0;
			break;
		default:
			break;

		}
		MoreMove ();
	}

	//日付が変わっていたら1を返す
	public virtual int CheckTime () {
		int new_day = 0;
		// Seconds are set to zero; only the year and day of year are compared below.
		System.DateTime ot = new System.DateTime (TitleStateSystem.more_year, TitleStateSystem.more_month,
			                    TitleStateSystem.more_day, TitleStateSystem.more_hour, TitleStateSystem.more_minute, 0);
		System.DateTime ct = System.DateTime.Now;

		// Compares calendar days, not elapsed hours: stored day-of-year 40 at 23:59 and now day 41
		// at 00:01 gives 1, while any time on day 40 gives 0.
		if (ct.Year > ot.Year || (ct.Year == ot.Year && ct.DayOfYear > ot.DayOfYear)) new_day = 1;

		return new_day;
	}

	public virtual void  MoreMove () {
		if (present_flg == 1) {
			// Moves 2.5 pixels left per frame and wraps to the right screen edge once fully past
			// the left edge.
			more_pos.x = more_pos.x - 2.5f;
			if (!(more_pos.x + more_pos.width >= 0)) {
        more_pos.x = Screen.width;
			}
		}

	}

	public virtual void  BtnOn () {
	  if (present_flg == 1)
	  {
	    iOSMesWindow.MessageClr ();
	    if (DeviceInfo.Language () == 0)iOSMesWindow.SetMessage ("ありがとうございます！", "15コインゲットしました！");
	    else iOSMesWindow.SetMessage ("Thank you!", "You'll have 15 coins!");
	    // From state 0 this moves to state 1 to wait for the message; without an offer, the link
	    // opens directly.
	    state++;
	  }
	  else state = 2;

	}

	public virtual void  Main () {}
}
