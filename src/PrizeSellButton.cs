/*
 * Draws a "SELL" button from a region of the shared texture and, when it is clicked, sells the
 * prize chosen in PrizeCollectWindow through PrizeManage. Both drawing and clicks are gated by the
 * static flag, shared by all instances and set through SetFlag. Start fills the texture, style and
 * screen rectangle that the later calls use.
 */
using UnityEngine;

[System.Serializable] public class PrizeSellButton : MonoBehaviour
{	
	private Texture tex;
	private Font font;
	private GUIStyle gui_style;
	[System.NonSerialized] public static bool flag = false;
	[System.NonSerialized] public static bool push_flag = false;	
	
	private Rect src_btn = new Rect(7, 448, 179, 64);
	/// <summary>
	/// Start recenters this rectangle. For example, on a 960x640 screen a button 179 wide gets x =
	/// 480 - 89.5 = 390.5 and y = 480.
	/// </summary>
	private Rect pos_btn = new Rect(320, 240, 179, 64);
	
	//変数の初期化
	public virtual void Start(){
		tex = CommonObject.GetTexture();
		font = CommonObject.GetFont();
		gui_style = CommonObject.GetGUIStyle();
		
		//座標変換
		src_btn = Util.ConvLT2LB(src_btn, tex);
		if(DeviceInfo.ResolutionWidth == 1){
			pos_btn.width *= 0.5f;
			pos_btn.height *= 0.5f;
		}
		
		//位置調整
		pos_btn.x = Screen.width*0.5f - pos_btn.width*0.5f;
		pos_btn.y = Screen.height*0.75f;
	}
	
	//--------------------
	// GUI描画
	//--------------------	
	public virtual void OnGUI () 
	{		
		//表示フラグが無指定ならスキップ
		if(!flag){ return; }
		
		GUI.depth = 0;
		// Only Repaint events draw, so layout and input passes put nothing on screen.
		if(Event.current.type == EventType.Repaint){
			//ラベルのスタイル設定
			gui_style.alignment = TextAnchor.UpperCenter;
			
			//ボタン背景
			Graphics.DrawTexture(pos_btn, tex, src_btn, 0, 0, 0, 0);
			
			//文字			
			Rect draw_pos = pos_btn;
			if(DeviceInfo.ResolutionWidth == 2){
				draw_pos.x -= 4;
				draw_pos.y += 14;
			}else{
				draw_pos.x -= 2;
				draw_pos.y += 8;			
			}
			GUI.Label(draw_pos, "SELL", gui_style);
			
			//ラベルのスタイル設定を戻す
			gui_style.alignment = TextAnchor.UpperLeft;				
		}
	}
	
	//--------------------
	// 毎フレーム処理
	//--------------------
	public virtual void Update ()
	{
		//表示フラグが無指定ならスキップ
		if(!flag){ return; }	
				
		//売却ボタンを押したか
		if(ButtonClick.CheckClick()){
			Vector3 mp = Input.mousePosition;
			// Input.mousePosition counts y up from the bottom, while pos_btn uses GUI coordinates
			// down from the top, so y is flipped before the hit test.
			mp.y = (Screen.height - mp.y);
			
			//ボタン範囲チェック
			if(mp.x < pos_btn.x){ return; }
			if(mp.x > pos_btn.x + pos_btn.width){ return; }
			if(mp.y < pos_btn.y){ return; }
			if(mp.y > pos_btn.y + pos_btn.height){ return; }
			
			//選択を取得
			int sell_val = PrizeCollectWindow.GetSellTextValue();
			int sell_type = PrizeCollectWindow.GetSellTextType();
				
			//売却処理
			if(sell_val >= 0 && sell_type >= 0){
				PrizeManage.SellPrize(sell_type, sell_val);
			}
		}
	}
	
	//---------------------
	// 表示フラグ変更
	//---------------------
	public static void SetFlag(bool flg){
		flag = flg;			
	}
}
