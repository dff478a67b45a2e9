/*
 * Shows a message strip that slides down into place and fades in, then removes itself. Start
 * scales it, places it near the right edge a quarter of the way down the screen, and calls Play.
 * Update state 1 raises the strip by one strip height. State 2 eases sy back toward base_y by a
 * tenth of the gap per frame while alpha rises 0.02 per frame. State 3 destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class Regrettably : MonoBehaviour
{
	Texture regrettably;
	int sx, sy = 30;
	int size_x = 128, size_y = 16;
	float uv_sx = 0.0f,uv_sy = 0.0625f;
	float uv_sizex=0.5f,uv_sizey=0.0625f;
	Color tex_col;
	int base_x;
	int base_y;
	int tim;
	Material mat;
	
	public int RegreFlg;
	public int NowState;
	
	// Use this for initialization
	public virtual  void  Start (){
	
		mat=CommonObject.GetMaterial();
		regrettably=CommonObject.GetTexture();
		
		RegreFlg=0;
		NowState=0;
	
		tex_col.r = 1.0f;
		tex_col.g = 1.0f;
		tex_col.b = 1.0f;
		tex_col.a=0;
		
		size_x = (int)(size_x*DeviceInfo.ResolutionWidth);
		size_y = (int)(size_y*DeviceInfo.ResolutionHeight);

		
		//鳴き声がなった時の場所計算
		base_x = Screen.width;
		base_x -= size_x;
		// Example at scale 1 on a 480-wide screen: 480 - 128 + 32 = 384, so the strip overhangs
		// the right edge by 32.
		base_x = (int)(base_x + 32*DeviceInfo.ResolutionWidth);
		sx = base_x;
		
		
		sy = (int)(Screen.height * 0.25f);
		sy = (int)(sy + 16*DeviceInfo.ResolutionHeight);
		
		base_y = sy;
		
		Play();
	}
	
	public virtual  void  OnGUI (){
		// Nothing is drawn while ProjManage.CheckMainGameInput() returns 0, though Update keeps
		// advancing the states.
		if(ProjManage.CheckMainGameInput()==0)return;
		if(Event.current.type.Equals(EventType.Repaint) && RegreFlg==1)
			Graphics.DrawTexture(  new Rect( sx,sy,size_x,size_y ) 
				,regrettably,new Rect( uv_sx,uv_sy,uv_sizex,uv_sizey ),0,0,0,0,tex_col,mat );
	}
	public virtual  void  Update (){
		switch(NowState){
			case 0:
			return;
			case 1:
			tim=0;
			sy = sy - size_y;
			tex_col.a=0;
			NowState++;
			break;
			case 2:
			sy =(int)( sy + (base_y-sy)/10.0f);
			tex_col.a=tex_col.a + 0.02f;
			// Alpha reaches 0.9 after about 45 frames. The next frame's state 3 destroys the
			// object.
			if(! (tex_col.a < 0.9f) ){
				NowState++;
			}
			break;
			case 3:
			NowState=0;
			RegreFlg=0;
			GameObject.Destroy(gameObject);
			break;
		}
		
	}
	public virtual  void  Play (){
		RegreFlg=1;
		NowState=1;
	}
	public virtual  void  Main (){
	}
}
