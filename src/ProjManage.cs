using System;
using UnityEngine;

/// <summary>
/// Project-wide switches and the input mode. The mode says which screen owns the taps: the title,
/// the main game, an option window (store, prize collection, debug panel) or a help overlay. Each
/// Check returns nonzero only in its own mode, so the game HUD and the table stop taking input
/// while a window is open. Placed in the game scene, it puts the input in game mode and starts the
/// music on entry.
/// </summary>
[Serializable]
public class ProjManage : MonoBehaviour
{
	//入力モード
	const int INPUT_TITLE = 0;
	const int INPUT_GAME = 1;
	const int INPUT_OPTION = 2;
	const int INPUT_HELP = 3;

	static int input_mode = INPUT_TITLE;

	// 有料版フラグ (this is the free build: ads are shown and a new game starts with 60 coins)
	[NonSerialized]
	public static int paidflg = 0;
	// 広告削除フラグ, restored from the save file
	[NonSerialized]
	public static int removeAds = 0;
	// 課金テストフラグ, stays off
	[NonSerialized]
	public static int purchase_test = 0;
	// App内課金が許可されているか
	[NonSerialized]
	public static int canmakePayment = 1;
	// BGMオフ
	[NonSerialized]
	public static int bgm_off = 0;
	// デバッグ用：敵のHPを30にする
	[NonSerialized]
	public static int enemy_hp = 0;

	//ゲーム画面に入ったらゲーム入力
	public virtual void Awake()
	{
		SetGameInput();
		MedalSound.BgmStart();
	}

	public static void SetTitleInput()
	{
		input_mode = INPUT_TITLE;
	}
	public static void SetGameInput()
	{
		input_mode = INPUT_GAME;
	}
	public static void SetOptionInput()
	{
		input_mode = INPUT_OPTION;
	}
	public static void SetHelpInput()
	{
		input_mode = INPUT_HELP;
	}

	public static int CheckTitleInput()
	{
		return (input_mode == INPUT_TITLE) ? 1 : 0;
	}
	public static int CheckMainGameInput()
	{
		return (input_mode == INPUT_GAME) ? 1 : 0;
	}
	public static int CheckOptionInput()
	{
		return (input_mode == INPUT_OPTION) ? 1 : 0;
	}

	// ゲームが止まっているか (help and the debug panel set timeScale to 0)
	public static bool CheckTimeScaleZeroFlg()
	{
		return Time.timeScale == 0.0f;
	}
}
