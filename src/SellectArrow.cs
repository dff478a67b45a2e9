/*
 * Draws a 64 pixel arrow, halved when DeviceInfo.ResolutionWidth is 1, at the cursor position that
 * PrizeCollectWindow reports, and hides it while that x is negative.
 */
using UnityEngine;

[System.Serializable] public class SellectArrow : MonoBehaviour 
{
	private Texture tex;
	private Rect src_arrow = new Rect(704, 448, 64, 64);
	
	private float size = 64;
	
	//変数の初期化
	public virtual void Start(){
		tex = CommonObject.GetTexture();
		
		//座標変換
		src_arrow = Util.ConvLT2LB(src_arrow, tex);
		
		if(DeviceInfo.ResolutionWidth == 1){ size *= 0.5f; }
	}
	
	//--------------------
	// GUI描画
	//--------------------	
	public virtual void OnGUI () 
	{		
		Vector2 pos = PrizeCollectWindow.GetSelectCursorPos();
		if(pos.x < 0){ return; }
		
		GUI.depth = 4;
		if(Event.current.type == EventType.Repaint){
			//矢印
			Rect box = new Rect(pos.x, Screen.height - pos.y, size, size);
			Graphics.DrawTexture(box, tex, src_arrow, 0, 0, 0, 0);
		}
	}
	
	//-------------------------
	// 毎フレーム処理
	//-------------------------
	public virtual void Update ()
	{
		
	}
}
