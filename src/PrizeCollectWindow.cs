/*
 * Runs the prize collection screen: a scrollable window in front of its own camera, a title bar,
 * and a bottom text panel. Most state is static, so badges and count labels can select text
 * through SetBonusText and SetSellText. Awake stores the instance in MyObj, which Show, SetFocus
 * and GetPrizeCam need. Start loads texts for the language and then deactivates the object.
 * ShowWindow turns it on, and the back button or Escape turns it off. Update resets the selection
 * cursor, and the selected item sets it again in its LateUpdate.
 */
using UnityEngine;
using System;

[Serializable]
public class PrizeCollectWindow : MonoBehaviour
{
	public Camera setCamera;
	Camera cam;
	Texture tex;
	[NonSerialized] public static string[] bonus_text;
	[NonSerialized] public static string[] sell_text;
	[NonSerialized] public static Vector2 cursor_pos;
	/// <summary>
	/// Only returned by GetSelectFlag.
	/// </summary>
	[NonSerialized] public static object select_flag;

	GUIStyle gui_style;
	Rect src_frame = new Rect ( 640, 512, 256, 32 );
	Rect screen;
	Rect src_title = new Rect ( 640, 544, 32, 64 );
	/// <summary>
	/// Title bar rect, resized to full width in Start.
	/// </summary>
	Rect pos_title = new Rect ( 0, 0, 1, 0.1f );
	[NonSerialized] public static bool flag;
	BackBtn backbtn;
	[NonSerialized] public static PrizeCollectWindow MyObj;
	/// <summary>
	/// Both text tables have this length, and the setters clamp indexes to it.
	/// </summary>
	[NonSerialized] public static int text_num = 7;
	/// <summary>
	/// Current selection; -1 means none, and at most one of bonus_type and sell_type is 0 or more.
	/// </summary>
	[NonSerialized] public static int bonus_type = -1;
	[NonSerialized] public static int sell_type = -1;
	[NonSerialized] public static int sell_value = -1;
	Vector3 prev_pos;
	/// <summary>
	/// Drag-to-scroll state: speed turns mouse pixels into world offset, and min and max bound the
	/// distance along the camera's up axis before it springs back.
	/// </summary>
	float speed = 0.001f;
	float accel;
	float ofs_y;
	float min;
	float max = 3.7f;
	/// <summary>
	/// Maps prize type to its slot in the list, used by SetFocus.
	/// </summary>
	[NonSerialized] public static int[] prize_type_order = { 0, 1, 2, 3, 4, 5, 6 };
	
	public static Camera GetPrizeCam ()
	{
		return MyObj.setCamera;
	}

	public virtual void Awake () {
		MyObj = (PrizeCollectWindow) gameObject.GetComponent("PrizeCollectWindow");
	}

	public virtual void Start ()
	{
		cam = setCamera;
		tex = CommonObject.GetTexture();
		gui_style = CommonObject.GetGUIStyle();
		gui_style.alignment = TextAnchor.MiddleCenter;
		
		int i = 0;
		// Language 0 gets the Japanese tables and any other value gets English; both tables are
		// indexed by prize type.
		if ( DeviceInfo.Language () != 0 ) {
			bonus_text = new String[ text_num ];
			bonus_text[ i ++ ] = "\nThe number of Gift of Coin is increased.";
			bonus_text[ i ++ ] = "The duration of the Power of Lightning\n effect is extended. ";
			bonus_text[ i ++ ] = "The duration of the Power of the Earth\n  effect is extended. ";
			bonus_text[ i ++ ] = "The effect of \nExperience Point Bonuses and Coin Bonuses\nsunk into the prize bin is increased. ";
			bonus_text[ i ++ ] = "Prizes are acquired even when sunk \nover the sides. Upon reaching level 3, \nboth types of Bonus Coins take effect\n even when sunk over the sides.";
			bonus_text[ i ++ ] = "The amount of coins necessary\n to sink an item is decreased.";
			bonus_text[ i ++ ] = "The time necessary for automatic\n coin recovery is decreased. ";

			sell_text = new String[ text_num ];
			i = 0;
			sell_text[ i ++ ] = "Sell Helm for 12 Coins.";
			sell_text[ i ++ ] = "Sell Bracelet for 11 Coins.";
			sell_text[ i ++ ] = "Sell Armor for 10 Coins.";
			sell_text[ i ++ ] = "Sell Shield for 9 Coins.";
			sell_text[ i ++ ] = "Sell Sword for 8 Coins.";
			sell_text[ i ++ ] = "Sell Hammer for 7 Coins.";
			sell_text[ i ++ ] = "Sell Boots for 6 Coins.";
		}
		else {
			bonus_text = new String[ text_num ];
			bonus_text[ i ++ ] = "\nGift of Coinの数が\n増えます。";
			bonus_text[ i ++ ] = "\nPower of Lightningの\n効果時間を延長します。 ";
			bonus_text[ i ++ ] = "\nPower of the Earthの\n効果時間を延長します。 ";
			bonus_text[ i ++ ] = "経験値ボーナス\nコインボーナスを獲得ポケットに\n入れた時の効果を強化します。";
			bonus_text[ i ++ ] = "プライズがサイドに\n落ちてしまっても獲得できます。\nレベル3になると\nボーナスメダル2種もサイドに\n落ちてしまっても効果が発生します。";
			bonus_text[ i ++ ] = "\nアイテムを落とすのに\n必要なメダル数が減ります。";
			bonus_text[ i ++ ] = "\nコインの自然回復に\n必要な時間が減ります。 ";
			
			sell_text = new String[ text_num ];
			i = 0;
			sell_text[ i ++ ] = "カブトは 12コイン で売れます。";
			sell_text[ i ++ ] = "ブレスレットは 11コイン で売れます。";
			sell_text[ i ++ ] = "ヨロイは 10コイン で売れます。";
			sell_text[ i ++ ] = "シールドは 9コイン で売れます。";
			sell_text[ i ++ ] = "ソードは 8コイン で売れます。";
			sell_text[ i ++ ] = "ハンマーは 7コイン で売れます。";
			sell_text[ i ++ ] = "ブーツは 6コイン で売れます。";	
		}
		
		src_frame = Util.ConvLT2LB( src_frame, tex );

		// The text panel covers the bottom 30% of the screen.
		screen = new Rect ( 0, Screen.height * 0.7f, Screen.width, Screen.height * 0.3f );
		src_title = Util.ConvLT2LB( src_title, tex );
		pos_title = new Rect ( 0, 0, Screen.width, 32 * DeviceInfo.ResolutionHeight );
		
		accel = 0;
		ofs_y = 0;

		// Starts hidden until ShowWindow.
		gameObject.SetActiveRecursively( false );
	}

	public virtual void OnGUI ()
	{
		GUI.depth = 3;
		if ( Event.current.type == EventType.Repaint ) {
			if ( flag ) {
				gui_style.alignment = TextAnchor.MiddleCenter;
				Graphics.DrawTexture ( pos_title, tex, src_title, 0, 0, 0, 0, null );
				GUI.Label ( pos_title, "PRIZE", gui_style );
			}
			// Bonus text takes precedence, though the setters never leave both selections set.
			if ( bonus_type >= 0 ) {
				gui_style.alignment = TextAnchor.UpperCenter;
				Graphics.DrawTexture ( screen, tex, src_frame, 0, 0, 0, 0, null );
				GUI.Label ( new Rect ( 0, Screen.height * 0.71f, Screen.width, Screen.height * 0.25f ), bonus_text[ bonus_type ], gui_style );
			} else if ( sell_type >= 0 ) {
				gui_style.alignment = TextAnchor.UpperCenter;
				Graphics.DrawTexture ( screen, tex, src_frame, 0, 0, 0, 0, null );
				GUI.Label ( new Rect ( 0, Screen.height * 0.71f, Screen.width, Screen.height * 0.25f ), sell_text[ sell_type ], gui_style );
			}
			// Resets the alignment after each repaint.
			gui_style.alignment = TextAnchor.UpperLeft;
		}
	}
	
	public virtual void Update ()
	{
		// Moves the cursor off-screen; the selected item's LateUpdate runs later this frame and
		// puts it back.
		cursor_pos.x = - 100;
		if ( flag ) {
			// d is the window's height along the camera's up axis, read before the position is
			// reset below.
			float d = Vector3.Dot( transform.position - cam.transform.position, cam.transform.up );
			transform.rotation = cam.transform.rotation;
			// The window is rebuilt at a fixed spot in front of the camera each frame, and ofs_y
			// then shifts it, so ofs_y holds the whole scroll.
			transform.position = cam.transform.position + cam.transform.forward * 1.0f + cam.transform.right * -0.2f;

			if ( Input.GetButtonDown("Fire1") ) prev_pos = Input.mousePosition;
			// While dragging, accel is this frame's vertical mouse delta, since prev_pos is
			// refreshed at the end of every Update.
			if ( Input.GetButton("Fire1") ) accel = Input.mousePosition.y - prev_pos.y;
			else if ( d < min ) {
				accel *= 0.75f;
				// Out of range and not dragging: 20% of the overshoot is pulled back per frame. At
				// d = 4.2 with max 3.7, ofs_y changes by -0.1.
				ofs_y += ( min - d ) * 0.2f;
			}
			else if ( d > max ) {
				accel *= 0.75f;
				ofs_y += ( max - d ) * 0.2f;
			}
			// A 50-pixel drag adds 0.05 units of offset, and accel then decays by 3% per frame as
			// momentum.
			ofs_y += accel * speed;
			transform.position += ofs_y * cam.transform.up;

			accel*= 0.97f;

			// A click inside the list area clears any selected text and hides the sell button.
			if ( ButtonClick.CheckClick() ) if ( CheckSelectArea( Screen.height - Input.mousePosition.y ) ) {
				SetSellText( -1, -1 );
				PrizeSellButton.SetFlag( false );
				SetBonusText( -1 );
			}
		}
		prev_pos = Input.mousePosition;
		
		// The back button, BOT.Use, or Escape closes the window, moves it off to x = y = -10,
		// clears the selection, and restores game input.
		if ( backbtn ) if ( backbtn.CheckBack() != 0 || BOT.Use () || Input.GetKey( KeyCode.Escape ) ) {
			float z = -10;
			Vector3 pos = transform.position;
			pos.x = pos.y = z;
			transform.position = pos;
			SetBonusText( -1 );
			PrizeSellButton.SetFlag( false );
			ProjManage.SetGameInput();
			
			flag = false;
			backbtn.BtnClear();
			backbtn = null;
			cam.gameObject.SetActive( false );
			gameObject.SetActiveRecursively( false );
		}
	}
	
	public virtual void ShowWindow ()
	{
		// Does nothing if already shown, so scroll state is reset only on opening.
		if ( ! flag ) {
			cam.gameObject.SetActive( true );
			accel = 0;
			ofs_y = 0;
			transform.rotation = cam.transform.rotation;
			transform.position = cam.transform.position + cam.transform.forward * 1.0f + cam.transform.right * -0.2f;
			
			backbtn = PopUpManage.BackBtn();
			backbtn.Put();
			
			flag = true;
			ProjManage.SetOptionInput();
			gameObject.SetActiveRecursively( true );
		}
	}
	
	public static bool GetShowFlag ()
	{
		return flag;
	}
	
	public static void SetBonusText ( int type )
	{
		bonus_type = type;
		// Values above 6 become 6, and -1 clears the selection. Either way the sell selection is
		// cleared, and the menu sound plays only for a real selection.
		if ( bonus_type > text_num - 1 ) bonus_type = text_num - 1;
		sell_type = -1;
		sell_value = -1;
		if ( bonus_type >= 0 ) MedalSound.MenuCall();
	}
	
	public static void SetSellText ( int type, int val )
	{
		sell_type = type;
		if ( sell_type > text_num - 1 ) sell_type = text_num - 1;
		sell_value = val;
		bonus_type = -1;
		// The sound depends on the raw type, and the value is stored unclamped for PrizeNumText to
		// compare.
		if ( type >= 0 ) MedalSound.MenuCall();
	}
	
	public static int GetSellTextValue ()
	{
		return sell_value;
	}
	
	public static int GetSellTextType ()
	{
		return sell_type;
	}
	
	public static int GetBonusTextType ()
	{
		return bonus_type;
	}
	
	public static void SetSelectCursorPos ( float left, float top )
	{
		cursor_pos = new Vector2 ( left, top );
	}
	
	public static Vector2 GetSelectCursorPos ()
	{
		return cursor_pos;
	}
	
	public static object GetSelectFlag ()
	{
		return select_flag;
	}
	
	public static bool CheckShowTextWindow ()
	{
		return ( bonus_type >= 0 || sell_type >= 0 );
	}
	
	public static bool CheckSelectArea ( float pos_y )
	{
		// pos_y is measured from the top; true between 10% and 70% of the screen height, above the
		// text panel.
		return ( pos_y < Screen.height * 0.7f && pos_y > Screen.height * 0.1f );
	}
	
	public static void Show ()
	{
		MyObj.ShowWindow();
	}
	
	public static void SetFocus ( int prize_type )
	{
		// Scrolls straight to the prize's slot, 0.6 units per slot: type 3 maps to ofs_y 1.8.
		// Other types are ignored.
		if ( prize_type >= 0 && prize_type < 7 ) MyObj.ofs_y = 0.6f * prize_type_order[ prize_type ];
	}
}
