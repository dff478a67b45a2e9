/*
 * Shows animated banner popups drawn from regions of the battle texture. Each banner opens by
 * stretching vertically, holds, then closes. Static methods from other code set main_state on the
 * single instance held in myObj. Update steps main_state through one banner sequence, and
 * CommonState runs the shared open/hold/close animation through sub_state and affin_y. OnGUI draws
 * whichever *_put flags are set. The orb-get banner runs separately in orb_state, with its own
 * scale and position, so it can overlap a main sequence. Callers poll CheckEnd_BattleStart and
 * CheckEnd_Winner for completion.
 */
using UnityEngine;


public class BattlePopup : MonoBehaviour{
	// 専用オブジェクトを持っていないとき用参照
	static BattlePopup myObj;

	private Texture	tex;
	private Material	mat;

	private int	sx;
	private int	sy;

	/// <summary>
	/// Each *_uv array is {x, y, width, height} in normalized texture coordinates on a 16-step
	/// grid. For example, {0, 7/16, 4/16, 1/16} is the left quarter of the eighth row. Each *_size
	/// array is {width, height} before resolution scaling.
	/// </summary>
	private float[] battle_uv = { 
		0.0f	, 7.0f/16.0f	, 4.0f/16.0f	, 1.0f/16.0f
	};
	private float[] battle_size = { 10.0f*12.8f, 10.0f*3.2f };

	private float[] start_uv = { 
		4.0f/16.0f	, 7.0f/16.0f	, 4.0f/16.0f	, 1.0f/16.0f
	};
	private float[] start_size = { 10.0f*12.8f, 10.0f*3.2f };

	private float[] winner_uv = { 
		0.0f	, 6.0f/16.0f	, 4.0f/16.0f	, 1.0f/16.0f
	};
	private float[] winner_size = { 10.0f*12.8f, 10.0f*3.2f };

	private float[] gst_uv = {				// 神殺し突入演出
		0.0f	, 5.0f/16.0f	, 8.0f/16.0f	, 1.0f/16.0f
	};
	private float[] gst_size = { 16.0f*12.0f, 16.0f*1.5f };

	private float[] tgr_uv = {				// 神蘇生演出
		0.0f	, 4.0f/16.0f	, 8.0f/16.0f	, 1.0f/16.0f
	};
	private float[] tgr_size = { 16.0f*12.0f, 16.0f*1.5f };

	private float[] fever_uv = { 
		0.0f	, 8.0f/16.0f	, 4.0f/16.0f	, 1.0f/16.0f
	};
	private float[] fever_size = { 10.0f*12.8f, 10.0f*3.2f };

	private float[] jackpot_uv = { 
		4.0f/16.0f	, 8.0f/16.0f	, 4.0f/16.0f	, 1.0f/16.0f
	};
	private float[] jackpot_size = { 10.0f*12.8f, 10.0f*3.2f };

	private float[] orbget_uv = { 
		4.0f/16.0f	, 6.0f/16.0f	, 4.0f/16.0f	, 1.0f/16.0f
	};
	private float[] orbget_size = { 10.0f*12.8f, 10.0f*3.2f };
	
	/// <summary>
	/// main_state picks the sequence: 0 idle, 1–5 battle then start, 10–12 winner, 20–25 gst/fever
	/// loop, 30–31 tgr, 40–45 jackpot/fever loop. sub_state is the animation step inside
	/// CommonState.
	/// </summary>
	private int	main_state;
	private int	sub_state;
	private int	orb_state;
	private int	jackpot_state;
	private int	battlest_end;
	private int	winner_end;

	private int	battle_put;
	private int	start_put;
	private int	winner_put;
	private int	gst_put;
	private int	tgr_put;
	private int	fever_put;
	private int	jackpot_put;
	private int	orbget_put;

/// <summary>
/// affin_x and affin_y scale every main banner; affin_y animates between 0 and 1 to open and close
/// it.
/// </summary>
private float	affin_x =1.0f;
private float	affin_y =1.0f;
private float	orb_affin_y =1.0f;
private float	jackpot_affin_y =1.0f;

private float	wait_tim;
private float	orb_wait;
private float	jackpot_wait;

	public virtual void Awake () {
		myObj = gameObject.GetComponent<BattlePopup>();

		main_state =0;
		sub_state =0;
		orb_state =0;
		affin_x = 1.0f;
		affin_y = 1.0f;
		orb_affin_y = 1.0f;
	}

	public virtual void Start () {
		tex = CommonObject.GetBattleTexture();
		mat = CommonObject.GetBattleMaterial();
	
		// サイズを変更
		battle_size[0] = battle_size[0]*DeviceInfo.ResolutionWidth;
		battle_size[1] = battle_size[1]*DeviceInfo.ResolutionHeight;
		battle_put = 0;
	
		start_size[0] = start_size[0]*DeviceInfo.ResolutionWidth;
		start_size[1] = start_size[1]*DeviceInfo.ResolutionHeight;
		start_put = 0;
	
		winner_size[0] = winner_size[0]*DeviceInfo.ResolutionWidth;
		winner_size[1] = winner_size[1]*DeviceInfo.ResolutionHeight;
		winner_put = 0;
	
		gst_size[0] = gst_size[0]*DeviceInfo.ResolutionWidth;
		gst_size[1] = gst_size[1]*DeviceInfo.ResolutionHeight;
		gst_put = 0;

		tgr_size[0] = tgr_size[0]*DeviceInfo.ResolutionWidth;
		tgr_size[1] = tgr_size[1]*DeviceInfo.ResolutionHeight;
		tgr_put = 0;

		fever_size[0] = fever_size[0]*DeviceInfo.ResolutionWidth;
		fever_size[1] = fever_size[1]*DeviceInfo.ResolutionHeight;
		fever_put = 0;
	
		jackpot_size[0] = jackpot_size[0]*DeviceInfo.ResolutionWidth;
		jackpot_size[1] = jackpot_size[1]*DeviceInfo.ResolutionHeight;
		jackpot_put = 0;
	
		orbget_size[0] = orbget_size[0]*DeviceInfo.ResolutionWidth;
		orbget_size[1] = orbget_size[1]*DeviceInfo.ResolutionHeight;
		orbget_put = 0;
	}

	public virtual void OnGUI () {
		GUI.depth = 10;
		if (Event.current.type != EventType.Repaint) return;
		// When the main-game input check returns 0, nothing draws; Update returns early on the
		// same check, so the sequences pause rather than advance.
		if (ProjManage.CheckMainGameInput() == 0) return;
	
		Vector3 vec3 = new Vector3( sx, sy, 0 );
		Quaternion rot = Quaternion.Euler(0, 0, 0);
		// Each main banner rect is centered on the origin by -size/2 and moved to (sx, sy) by the
		// matrix. Scaling y therefore shrinks the banner toward its horizontal center line.
		Vector3 scale = new Vector3(affin_x, affin_y, -1);

		if( battle_put == 1){
			GUI.matrix = Matrix4x4.TRS( vec3, rot, scale );
			Graphics.DrawTexture(
				new Rect(-start_size[0]/2, -start_size[1]/2, 
					battle_size[0], battle_size[1]),
					 tex,
				new Rect( battle_uv[0], battle_uv[1], 
					battle_uv[2], battle_uv[3] ),
				0, 0, 0, 0, mat
			);
		}
		if( start_put == 1){
			GUI.matrix = Matrix4x4.TRS( vec3, rot, scale );
			Graphics.DrawTexture(
				new Rect(-start_size[0]/2, -start_size[1]/2, 
					start_size[0], start_size[1]),
					 tex,
				new Rect( start_uv[0], start_uv[1], 
					start_uv[2], start_uv[3] ),
				0, 0, 0, 0, mat
			);
		}
		if( winner_put == 1){
			GUI.matrix = Matrix4x4.TRS( vec3, rot, scale );
			Graphics.DrawTexture(
				new Rect(-winner_size[0]/2, -winner_size[1]/2, 
					winner_size[0], winner_size[1]),
					 tex,
				new Rect( winner_uv[0], winner_uv[1], 
					winner_uv[2], winner_uv[3] ),
				0, 0, 0, 0, mat
			);
		}
		if( gst_put == 1){
			GUI.matrix = Matrix4x4.TRS( vec3, rot, scale );
			Graphics.DrawTexture(
				new Rect(-gst_size[0]/2, -gst_size[1]/2, 
					gst_size[0], gst_size[1]),
					 tex,
				new Rect( gst_uv[0], gst_uv[1], 
					gst_uv[2], gst_uv[3] ),
				0, 0, 0, 0, mat
			);
		}
		if( tgr_put == 1){
			GUI.matrix = Matrix4x4.TRS( vec3, rot, scale );
			Graphics.DrawTexture(
				new Rect(-tgr_size[0]/2, -tgr_size[1]/2, 
					tgr_size[0], tgr_size[1]),
					 tex,
				new Rect( tgr_uv[0], tgr_uv[1], 
					tgr_uv[2], tgr_uv[3] ),
				0, 0, 0, 0, mat
			);
		}
		if( fever_put == 1){
			GUI.matrix = Matrix4x4.TRS( vec3, rot, scale );
			Graphics.DrawTexture(
				new Rect(-fever_size[0]/2, -fever_size[1]/2, 
					fever_size[0], fever_size[1]),
					 tex,
				new Rect( fever_uv[0], fever_uv[1], 
					fever_uv[2], fever_uv[3] ),
				0, 0, 0, 0, mat
			);
		}
		if( jackpot_put == 1){
			GUI.matrix = Matrix4x4.TRS( vec3, rot, scale );
			Graphics.DrawTexture(
				new Rect(-jackpot_size[0]/2, -jackpot_size[1]/2, 
					jackpot_size[0], jackpot_size[1]),
					 tex,
				new Rect( jackpot_uv[0], jackpot_uv[1], 
					jackpot_uv[2], jackpot_uv[3] ),
				0, 0, 0, 0, mat
			);
		}
		if( orbget_put == 1){
			// The orb banner ignores sx/sy: it is centered horizontally, 24 scaled pixels from the
			// top, and uses orb_affin_y.
			Vector3 vec = new Vector3(Screen.width/2f, 24*DeviceInfo.ResolutionHeight, 0);
			Vector3 scl = new Vector3(1.0f, orb_affin_y, 1);
			GUI.matrix = Matrix4x4.TRS( vec, rot, scl );
			Graphics.DrawTexture(
				new Rect(-orbget_size[0]/2, -orbget_size[1]/2, 
					orbget_size[0], orbget_size[1]),
					 tex,
				new Rect( orbget_uv[0], orbget_uv[1], 
					orbget_uv[2], orbget_uv[3] ),
				0, 0, 0, 0, mat
			);
		}
	}
	
	public virtual void Update () {
		if (ProjManage.CheckMainGameInput() == 0) return;
		switch (main_state) {
		// Idle clears every main banner flag but not orbget_put, which OrbGetSeq manages.
		case 0:	// 待機
			battle_put = 0;
			start_put = 0;
			winner_put = 0;
			gst_put = 0;
			tgr_put = 0;
			fever_put = 0;
			jackpot_put = 0;
			break;
		// バトルスタートシーケンス
		case 1:	// 位置、サイズ、初期化
			sx = Screen.width/2;
			// The battle and winner banners sit 32 scaled pixels left of center. With a width
			// factor of 1 on a 1280-wide screen, sx = 640 - 32 = 608.
			sx = (int)(sx - 32*DeviceInfo.ResolutionWidth);
			sy = (int)(36*DeviceInfo.ResolutionHeight);
			battle_put = 1;
			MedalSound.BattleCallSe();
			sub_state = 0;
			battlest_end = 0;
			// This first call runs sub_state 0, which sets affin_y to 0.01 and clears wait_tim, so
			// the banner starts collapsed on its first drawn frame.
			CommonState();
			main_state++;
			break;
		case 2:	// すーっと降りてすーっと戻る
			// CommonState returns 1 only on the frame the close animation reaches 0, which hands
			// off to the next banner.
			if (CommonState() == 1) {
				battle_put = 0;
				main_state++;
			}
			break;
		case 3:	// 位置、サイズ、初期化
			// sub_state is reset to 0 because the previous banner left it at 4, where CommonState
			// does nothing.
			start_put = 1;
			sub_state = 0;
			MedalSound.StartCallSe();
			CommonState();
			main_state++;
			break;
		case 4:	// すーっと降りてすーっと戻る
			if (CommonState() == 1) {
				start_put = 0;
				main_state++;
			}
			break;
		case 5:	// 終了
			battlest_end = 1;
			main_state = 0;
			break;
			
		// ウィナーシーケンス
		case 10:	// 位置、サイズ、初期化
			sx = Screen.width/2;
			sx = (int)(sx - 32*DeviceInfo.ResolutionWidth);
			sy = (int)(36*DeviceInfo.ResolutionHeight);
			winner_put = 1;
			sub_state = 0;
			winner_end = 0;
			CommonState();
			MedalSound.YouWinCallSe();
			main_state++;
			break;
		case 11:	// すーっと降りてすーっと戻る
			if (CommonState() == 1) {
				winner_put = 0;
				main_state++;
			}
			break;
		case 12:	// 終了
			winner_end = 1;
			main_state = 0;
			break;
			
		// 神殺し演出
		case 20:	// 位置、サイズ、初期化
			sx = Screen.width/2;
			sy = (int)(36*DeviceInfo.ResolutionHeight);
			gst_put = 1;
			sub_state = 0;
			CommonState();
			main_state++;
			break;
		case 21:	// すーっと降りてすーっと戻る
			if (CommonState() == 1) {
				gst_put = 0;
				main_state++;
			}
			break;
		case 22:	// 位置、サイズ、初期化
			fever_put = 1;
			sub_state = 0;
			CommonState();
			main_state++;
			break;
		case 23:	// すーっと降りてすーっと戻る
			if (CommonState() == 1) {
				fever_put = 0;
				// Returning to 20 re-shows the gst banner, then fever, repeatedly until
				// GodSlayerEnd moves to 25.
				main_state = 20;	// loop
			}
			break;
		case 25:	// 演出終了
			// GodSlayerEnd enters this state with sub_state 3, so only the closing step runs from
			// the current affin_y before everything hides.
			if (CommonState() == 1){
				gst_put = 0;
				fever_put = 0;
				main_state = 0;
			}
			break;

		// 神蘇生演出
		case 30:	// 位置、サイズ、初期化
			sx = Screen.width/2;
			sy = (int)(36*DeviceInfo.ResolutionHeight);
			tgr_put = 1;
			sub_state = 0;
			CommonState();
			main_state++;
			break;
		case 31:	// すーっと降りてすーっと戻る
			if (CommonState() == 1) {
				tgr_put = 0;
				// tgr is a single banner, so it returns straight to idle with no completion flag.
				main_state = 0;
			}
			break;

		// ジャックポット演出
		case 40:	// 位置、サイズ、初期化
			sx = Screen.width/2;
			sy = (int)(36*DeviceInfo.ResolutionHeight);
			jackpot_put = 1;
			sub_state = 0;
			CommonState();
			main_state++;
			break;
		case 41:	// すーっと降りてすーっと戻る
			if (CommonState() == 1) {
				jackpot_put = 0;
				main_state++;
			}
			break;
		case 42:	// 位置、サイズ、初期化
			fever_put = 1;
			sub_state = 0;
			CommonState();
			main_state++;
			break;
		case 43:	// すーっと降りてすーっと戻る
			if (CommonState() == 1) {
				fever_put = 0;
				main_state = 40;	// loop
			}
			break;
		case 45:	// 演出終了
			if (CommonState() == 1){
				jackpot_put = 0;
				fever_put = 0;
				main_state = 0;
			}
			break;
		}

		// Runs every frame regardless of main_state, which lets the orb banner overlap any main
		// sequence.
		OrbGetSeq();

	}
		
	// 共通ステート処理
	public virtual int CommonState () {
		// Step 0 resets the values. Step 1 grows affin_y at 5 per second, taking about 0.2 s from
		// 0.01 to 1. Step 2 holds for 1.5 s. Step 3 shrinks to 0 and returns 1 once. At step 4 it
		// returns 0 until a caller resets sub_state.
		int flg =0;
		switch (sub_state) {
		case 0:	// 初期化
			affin_y=0.01f;
			wait_tim = 0;
			sub_state++;
			break;
		case 1:	// すーっと降りて
			affin_y+=5.0f*Time.deltaTime;
			if (affin_y >= 1.0f) {
				affin_y = 1.0f;
				sub_state++;
			}
			break;
		case 2:	// 待って
			wait_tim+=Time.deltaTime;
			if (wait_tim >= 1.5f) sub_state++;
			break;
		case 3:	// すーっと戻る
			affin_y-=5.0f*Time.deltaTime;
			if (affin_y <= 0) {
				affin_y = 0;
				flg = 1;
				sub_state++;
			}
			break;
		}
		return flg;
	}

	public virtual void OrbGetSeq () {
		// Same open/hold/close shape as CommonState, but driven by orb_state; it returns itself to
		// 0 and clears orbget_put when closed.
		switch (orb_state) {
		case 0:	//待機　何もしない
			orbget_put = 0;
			break;
		case 1:	// action
			orb_affin_y = 0.01f;
			orb_wait = 0;
			orbget_put = 1;
			orb_state++;
			break;
		case 2:	// action
			orb_affin_y+=5.0f*Time.deltaTime;
			if (orb_affin_y >= 1.0f) {
				orb_affin_y = 1.0f;
				orb_state++;
			}
			break;
		case 3:	// wait
			orb_wait+=Time.deltaTime;
			if (orb_wait >= 1.5f) {
				Debug.Log(orbget_put);
				orb_state++;
			}
			break; 
		case 4:	// action
			orb_affin_y-=5.0f*Time.deltaTime;
			if (orb_affin_y <= 0) {
				orb_affin_y = 0;
				orb_state=0;
				orbget_put = 0;
			}
			break;
		}
	}

	public virtual void JackPotSeq () {
		// Grows jackpot_affin_y at 2 per second. Once it reaches 1 the state stays at 3, since
		// states 3 and 4 do nothing.
		switch (jackpot_state) {
		case 0:	//待機　何もしない
			jackpot_put = 0;
			break;
		case 1:	// action
			jackpot_affin_y = 0.01f;
			jackpot_wait = 0;
			jackpot_put = 1;
			jackpot_state++;
			break;
		case 2:	// action
			jackpot_affin_y+=2.0f*Time.deltaTime;
			if (jackpot_affin_y >= 1.0f) {
				jackpot_affin_y = 1.0f;
				jackpot_state++;
			}
			break;
		case 3:	// wait
			break;
		case 4:	// action
			break;
		}
	}

	public static void BattleStart () {
		if (myObj != null) myObj.main_state = 1;
	}
	
	public static int CheckEnd_BattleStart () {
		// With no instance, returns 1 so a caller polling for completion moves on.
		if (myObj == null) return 1;
		return myObj.battlest_end;
	}

	public static void Winner () {
		if (myObj != null) myObj.main_state = 10;
	}
	
	public static int CheckEnd_Winner () {
		if (myObj == null) return 1;
		return myObj.winner_end;
	}

	public static void GodSlayerStart () {
		// Starts only from idle, so it neither interrupts another sequence nor restarts a gst loop
		// already running.
		if ((myObj != null) && (myObj.main_state == 0)) myObj.main_state = 20;
	}
	
	public static void GodSlayerEnd () {
		if (myObj != null) {
			// Setting sub_state 3 skips the open and hold steps, so the banner on screen closes
			// from its current height.
			myObj.main_state = 25;
			myObj.sub_state = 3;
		}
	}
	
	public static void GodReviveStart () {
		if (myObj != null) myObj.main_state = 30;
	}

	public static void OrbGet () {
		// Restarts the orb banner from state 1 even mid-animation; takes effect on the next
		// Update.
		if (myObj != null) myObj.orb_state = 1;
	}
	
	public static void JackpotStart () {
		if (myObj != null) myObj.main_state = 40;
	}
	
	public static void JackpotEnd () {
		if (myObj != null) {
			myObj.main_state = 45;
			myObj.sub_state = 3;
		}
	}
	
}
