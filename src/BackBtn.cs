/*
 * Draws a back button in the screen's top-right corner from a fixed region of the shared texture
 * and runs a small per-frame state machine for it. Put shows and arms the button (state 1). A
 * click inside its rect nudges it for ten frames (state 2). Then push_flg is raised and the button
 * hides (state 3), and the object destroys itself (state 4). Callers poll CheckBack for the press
 * and CheckBackControl for whether a press has begun, and SetEnable(0) freezes the state machine
 * where it is.
 */
using UnityEngine;

public class BackBtn : MonoBehaviour{
	private Texture		myBackTex;
	
	private int			sx = 192;
	private int			sy;
	private int 		size_x = 80;
	private int 		size_y = 32;
	/// <summary>
	/// The uv_* values are a normalized texture rect, x/y/width/height as fractions of a 256-pixel
	/// texture.
	/// </summary>
	private float 		uv_sx = 168f/256f;
	private float 		uv_sy = 104f/256f;	//ハードコーディング
	private float 		uv_sizex = 40f/256f;
	private float 		uv_sizey = 16f/256f;
	
	private int 		push_flg;
	private int 		state;
	private int 		hide;
	private float 		tim;
	private int enable;
	
	public virtual void	Awake(){
		myBackTex = CommonObject.GetTexture();
		
		hide = 1;
		state = 0;
		
		enable = 1;
		
		size_x = (int)(size_x*DeviceInfo.ResolutionWidth);
		size_y = (int)(size_y*DeviceInfo.ResolutionHeight);
		
		sy = 0;
		// size_x is already scaled at this point, so Screen.width - size_x puts the right edge on
		// the screen edge; SetBackBtnPos can move it later.
		sx = Screen.width - size_x;
	}
	
	public virtual void	Start(){
		push_flg = 0;
		tim = 0;
		Debug.Log("back");
	}

	public virtual void	OnGUI(){
		GUI.depth = 2;

		// OnGUI runs once per GUI event, so drawing only on Repaint draws the button once per
		// frame.
		if (Event.current.type != EventType.Repaint) return;

		if (hide == 0){
			// Draw a square
			Graphics.DrawTexture(
				new Rect(
					sx, sy, size_x, size_y
				),
				myBackTex,
				new Rect( uv_sx, uv_sy, uv_sizex, uv_sizey ), // uv
				0,0,0,0
			);
		}
	}
	
	public virtual void Update () {
		if( enable == 0 )	return;
		switch( state ){
			case(1):
				PushBtn();
				break;
			case(2):
				PushWait();
				break;
			case(3):
				BtnClear();
				break;
			case(4):
				Destroy( this.gameObject );
				break;
		}
}
	
	/* ---------
	 ボタンが
	 押されたかどうか
	 ---------*/
	public virtual void	PushBtn(){
		if ( Input.GetButtonDown ("Fire1") &&
		 	 ProjManage.CheckOptionInput() != 0
		) {
			Vector3 mousePos = Input.mousePosition;
			// Input.mousePosition counts y from the bottom while GUI rects count from the top, so
			// y is flipped before the hit test.
			mousePos.y = Screen.height - mousePos.y;
			
			if( (sx          <= mousePos.x ) &&
				(sx + size_x >= mousePos.x ) &&
				(sy          <= mousePos.y ) &&
				(sy + size_y >= mousePos.y )
			 ) {
				state++;
				tim=10;		// 微妙な時間。偶然にクリック出来ないように。
				// event順が不安なのでボタン位置を直接変更する。
				sx = (int)(sx - 4*DeviceInfo.ResolutionWidth);
				sy = (int)(sy + 4*DeviceInfo.ResolutionWidth);
				
				// se
				MedalSound.MenuOut();
			}
		}
	}
	
	public virtual void	PushWait(){
		tim-=1;
		if( tim <= 0 ){
			push_flg = 1;
			// Undoes the offset PushBtn applied, returning the button to its resting position as
			// the press completes.
			sx = (int)(sx + 4*DeviceInfo.ResolutionWidth);
			sy = (int)(sy - 4*DeviceInfo.ResolutionWidth);
			state++;
		}
	}
	
	public virtual void	BtnClear(){
		state++;
		hide = 1;
	}
	
	public virtual void	Put(){
		state = 1;
		hide = 0;
	}
	
	public virtual void	SetBackBtnPos( int x, int y ){
		sx = x;
		sy = y;
	}
	
	public virtual int	CheckBack(){ return( push_flg ); }

	// バックボタンの出る最初からチェックするとエラー吐くので
	public virtual int	CheckBackControl(){
		// States 2 to 4 all come after a registered click.
		if( state >= 2 ){
			return( 1 );
		}
		return( 0 );
	}
	
	public virtual void	SetEnable(int flg){ enable = flg; }
}
