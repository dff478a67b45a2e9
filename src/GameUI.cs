/*
 * Runs the in-game UI canvas through one shared instance. Static calls from other code set a small
 * state that drives the top banner animation, and `IsMakuClose` reports whether the closing
 * animation has ended. Each frame, `Update` advances that animation, eases the EXP gauge toward
 * the current EXP ratio, refreshes the level text and item icon, and updates the jackpot crown.
 * The static methods do nothing when no instance exists. `Start` must find every canvas object by
 * its path before `Update` reads them.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class GameUI : MonoBehaviour
{
	/// <summary>
	/// Set by the first `Awake` to run. Any later copy destroys its own GameObject.
	/// </summary>
	public static GameUI instance;	//インスタンス(自分自身)

	//
	// External
	//
	public Sprite[]	lvupsprite;	//ミニアイテムレベルでの画像

	//
	// Internal
	//
	GameObject topui;	//トップUI
	Animator topuiAnim;	//
	/// <summary>
	/// 0 is idle, 1 plays "in", 2 waits for it to finish, 3 plays "ct_out" and 4 is idle.
	/// `topUIUpdate` ignores every value outside 1 to 3.
	/// </summary>
	int		topui_state;	//トップUIのアニメ状態

	GameObject expui;	//EXPUI
	Text lvtext;		//レベルテキスト
	GameObject gauge;	//ゲージ
	Image itemicon;		//左上アイテム

	//Gauge
	float	bar_max = 1f;
	float	bar_now;
	float	bar_next;
	int		old_exp;
	int		old_expmax;
	float	bar_vec;
	/// <summary>
	/// 0 means no animation, 1 means easing up to a new EXP, and 2 means filling to full before
	/// wrapping to empty after a level-up.
	/// </summary>
	int anm_req;//アニメーションの要求
	float g_size_x;//ゲージ用

	//LevelUp
	int lvupitem_old=-1;//前回のアイテムレベル

	//
	// GameUIの演出完了
	//
	bool closeAnimEnd = false;

	//
	// JackpotIcon
	//
	GameObject jackpot_count;		//Jacpotの残り回数マネ
	Text jackpot_count_text;		//Text
	Animator jackpot_count_anim;	//Animator
	int	jackpot_num;				//JacpotのSuper数
	int	prev_jackpot_num;			//前回

	// UI表示
	public static void Fever()
	{
		if( instance != null )
		{
			instance.topui_state = 1;
		}
	}
	// UI非表示
	public static void FeverEnd()
	{
		if( instance != null )
		{
			instance.topui_state = 3;
		}
	}
	// 幕閉じ
	public static void MakuClose()
	{
		if( instance != null )
		{
			instance.closeAnimEnd = false;
			instance.topui_state = 1;//幕閉じもFeverUI表示を呼ばないと、トップUIが反応しない
		}
	}
	// 幕開け
	public static void MakuOpen()
	{
		if( instance != null )
		{
			instance.topui_state = 3;
		}
	}
	//閉じる演出完了してる?
	public static bool IsMakuClose()
	{
		// With no UI present, code waiting for the curtain is never held up.
		if( instance == null ) return true;

		return instance.closeAnimEnd;
	}

	//
	//インスタンスを_現在
	//
	void Awake()
	{
		if( instance == null )
		{
			//引き渡されたインスタンスがNULLだったら

			instance = this.gameObject.GetComponent<GameUI>();
		}
		else
		{
			Destroy(this.gameObject);
		}
	}

	void	Start()
	{
		GameObject battle_cmr = GameObject.Find("Battle_Camera");
		// `Find` returns null for a missing path, so renaming any of these objects makes `Start`
		// throw a `NullReferenceException`.
		Canvas canvas = (Canvas)GameObject.Find("/GameUI/Canvas").GetComponent(typeof(Canvas));
		canvas.worldCamera = battle_cmr.GetComponent<Camera>();

		topui = GameObject.Find("/GameUI/Canvas/ui10_gametop");
		topuiAnim = (Animator)topui.GetComponent(typeof(Animator));

		expui = GameObject.Find("/GameUI/Canvas/ui11_exp");
		gauge = GameObject.Find("/GameUI/Canvas/ui11_exp/gauge");
		lvtext = (Text)GameObject.Find("/GameUI/Canvas/ui11_exp/Text").GetComponent(typeof(Text));
		itemicon = (Image)GameObject.Find("/GameUI/Canvas/ui11_exp/icon").GetComponent(typeof(Image));

		//JackpotThreaten
		jackpot_count		 = GameObject.Find("/GameUI/Canvas/ui10_gametop/crown");
		jackpot_count_text	 = (Text)GameObject.Find("/GameUI/Canvas/ui10_gametop/crown/Text").GetComponent(typeof(Text));
		jackpot_count_anim	 = (Animator)jackpot_count.GetComponent(typeof(Animator));
		jackpot_num = 0;
		prev_jackpot_num = 0;

		//ゲージを初期化
		expUIInit();

		topui_state = 0;
	}

	void 	Update()
	{
		topUIUpdate();
		expUIUpdate();

		//JackpotThreaten
		setupJackpotIcon();
	}

	//
	//トップUI
	//
	public virtual void topUIUpdate()
	{
		switch(topui_state)
		{
		case 1: 
			topuiAnim.Play("in");
			topui_state++;
			break;
		case 2: 
			// `closeAnimEnd` only becomes true here, once the layer-0 state reaches its end.
			// `Fever` leaves the flag as it was, and only `MakuClose` clears it.
			if(topuiAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
			{
				closeAnimEnd = true;//完了
			}
			break;
		case 3: 
			topuiAnim.Play("ct_out");
			topui_state++;
			break;
		}
		return;
	}

	//
	//EXPゲージ系初期化
	//
	public virtual void expUIInit()
	{
		anm_req = 0;
		old_exp = Exp.GetExp();
		old_expmax = Exp.GetExpMax();

		float exp = old_exp;
		float expmax = old_expmax;

		// This is float division, so an EXP max of zero gives Infinity or NaN instead of an
		// exception.
		bar_now = (exp / expmax);
		bar_now *= bar_max;

		g_size_x = bar_now;

	}

	//
	//EXPゲージ系動かす
	//
	public virtual void expUIUpdate()
	{
		//レベル
		int lv = Exp.GetLevel();
		lvtext.text = "Lv." + lv;

		//ゲージ
		float exp = 0f;
		float expmax = 0f;
		float tmp = 0f;

		//EXP更新する
		if( Exp.GetExp() != old_exp )
		{
			anm_req = 1;

			// EXP lower than last seen means the level rolled over. The bar first fills to full
			// using the old max. Example: 80/100 is shown and EXP drops to 10 of 120, so the
			// target is 1.0, the step is 0.04 and the bar is full after five frames.
			if( Exp.GetExp() < old_exp )
			{
				if( anm_req != 2 )
				{
					expmax = old_expmax;

					old_exp = Exp.GetExp();//EXP更新

					exp = expmax;

					anm_req = 2;
				}
			}
			else
			{
				old_exp = Exp.GetExp();//EXP更新

				exp = Exp.GetExp();
				expmax = Exp.GetExpMax();
			}

			//値を計算
			tmp = (exp / expmax);

			tmp *= bar_max;

			bar_next = tmp;

			// The step is a fifth of the gap, fixed when the change is seen, so the bar moves
			// linearly and arrives in about five frames.
			bar_vec = (bar_next - bar_now) / 5f;
		}

		//アニメ
		if( anm_req != 0 )
		{
			bar_now += bar_vec;

			//次の値に到達したか？
			if( bar_now >= bar_next )
			{
				bar_now = bar_next;
				
				// Zeroing `old_exp` makes the next frame see a change again, unless EXP is 0. The
				// bar then animates up from empty to the new ratio, e.g. 10/120 ≈ 0.083 in steps
				// of about 0.017.
				if( anm_req == 2 )
				{
					//アニメに達したら、現値と旧値0に

					old_exp = 0;
					bar_now = 0;
				}
				
				anm_req = 0;
			}

			g_size_x = (bar_now);
		}

		//シアンメータをゲージに合わせる
		float px = g_size_x;
		// The bar's width is its x scale, which runs from 0 to `bar_max` (1).
		Vector3 s = gauge.transform.localScale;
		{
			s.x = px;
		}
		gauge.transform.localScale = s;

		//LvUp中のアイコンを制御
		setupLvupIcon();
	}

	//LvUp中のアイコンを制御
	public virtual void setupLvupIcon()
	{
		//レベル計算
		int lv_idx = Exp.GetIconIdx() + 1;

		//前回と比較
		if( lv_idx != lvupitem_old )
		{
			//演出表示
			itemicon.sprite = lvupsprite[ lv_idx % lvupsprite.Length ];

			// Because the cached index starts at -1, a sprite is assigned on the first call for
			// any index of zero or more. The modulo wraps larger indexes, and an empty
			// `lvupsprite` array throws `DivideByZeroException`.
			lvupitem_old = lv_idx;
		}
	}

	//JackpotThreatenアイコンを制御
	public virtual void setupJackpotIcon()
	{
		prev_jackpot_num = jackpot_num;

		// The crown is shown and "crown_up" replays only on a frame where a positive count
		// changed. A count falling to zero leaves the crown as it was.
		jackpot_num = BattleManage.SuperJackPotNum;

		//0より大きい、且つ、前回と異なる場合
		if( jackpot_num > 0 && jackpot_num != prev_jackpot_num )
		{
			jackpot_count.SetActive(true);

			//残り回数表示更新
			jackpot_count_text.text = jackpot_num.ToString();

			//演出
			jackpot_count_anim.Play("crown_up");
		}
	}
}
