/*
 * Shows a banner that zooms in, fades up, then removes itself. Two copies of the same texture
 * region are drawn, with blast2 under blast1. Start scales the sizes for the device and calls
 * Play. Update then steps NowState: 1 enlarges the copies to 1.8x and 1.3x, 2 eases them back
 * toward base size while raising alpha, and 3 waits 30 frames, then destroys the object. OnGUI
 * draws only while PusherFlg is 1.
 */
using UnityEngine;

[System.Serializable]
public class PusherBonus : MonoBehaviour
{
	Texture blast1;
	Texture blast2;
	int sx, sy = 30;
	int sx2, sy2 = 30;
	int size_x = 128, size_y = 16;
	int size_x2 = 128, size_y2 = 16;
	int base_size_x;
	int base_size_y;
	/// <summary>
	/// The UV rect selects the right half of the texture, in a strip 1/16 high starting at 0.875.
	/// </summary>
	float uv_sx = 0.5f,uv_sy = 0.875f;
	float uv_sizex=0.5f,uv_sizey=0.0625f;
	Color tex_col1;
	Color tex_col2;
	
	public int PusherFlg;
	public int NowState;
	
	/// <summary>
	/// base_x is never assigned in this class, so it stays 0 and sx starts at the left edge.
	/// </summary>
	int base_x;
	int base_y;
	float jump_y;
	float jump_yvec;
	int tim;
	
	int effcalltim;
	
	// Use this for initialization
	public virtual  void  Start (){
	
		blast1=CommonObject.GetTexture();
		blast2=CommonObject.GetTexture();
		
		PusherFlg=0;
		NowState=0;
	
		tex_col1.r = 1.0f;
		tex_col1.g = 1.0f;
		tex_col1.b = 1.0f;
		tex_col1.a=0;
		
		tex_col2.r = 1.0f;
		tex_col2.g = 1.0f;
		tex_col2.b = 1.0f;
		tex_col2.a=0;
		
		size_x = (int)(size_x*DeviceInfo.ResolutionWidth);
		size_y = (int)(size_y*DeviceInfo.ResolutionHeight);
		size_x2 = size_x;
		size_y2 = size_y;
		
		base_size_x = size_x;
		base_size_y = size_y;
		
		sx = (int)(base_x*DeviceInfo.ResolutionWidth);
		sy = (int)(96*DeviceInfo.ResolutionWidth);
		sx2 = sx;
		sy2 = sy;
		
		Play();
	}
	
	public virtual  void  OnGUI (){
		if(Event.current.type.Equals(EventType.Repaint) && PusherFlg==1){
			Graphics.DrawTexture( new Rect( sx2,sy2,size_x2,size_y2 ) 
				,blast2,new Rect( uv_sx,uv_sy,uv_sizex,uv_sizey ),0,0,0,0,tex_col2,null );
			Graphics.DrawTexture( new Rect( sx,sy,size_x,size_y ) 
				,blast1,new Rect( uv_sx,uv_sy,uv_sizex,uv_sizey ),0,0,0,0,tex_col1,null );
		}
	
	}
	public virtual  void  Update (){
		switch(NowState){
			case 0:
			return;
			case 1:
			tim=0;
			size_x = (int)(base_size_x*1.8f);
			size_y = (int)(base_size_y*1.8f);
			size_x2 = (int)(base_size_x*1.3f);
			size_y2 = (int)(base_size_y*1.3f);
			tex_col1.a=0;
			tex_col2.a=0;
			NowState++;
			break;
			case 2:
			Tex2Fade();
			
			// Each frame removes a tenth of the gap to the base size. Example: base 128, size 230
			// gives 230 - 10.2 = 219.8, stored as 219.
			size_x=(int)(size_x - (size_x-base_size_x)/10.0f);
			size_y=(int)(size_y - (size_y-base_size_y)/10.0f);
			
			// At 0.01 per frame, blast1 needs about 100 frames to reach full alpha. State 2 ends
			// when it does.
			tex_col1.a=tex_col1.a + 0.01f;
			if(! (tex_col1.a < 1.0f) ){
				size_x =base_size_x;
				size_y =base_size_y;
			
				tex_col1.a=1.0f;
				NowState++;
			}
			
			sx = (int)(base_x*DeviceInfo.ResolutionWidth);
			// X moves left by half the extra width, keeping the banner horizontally centred on its
			// base box; y moves down by half the extra height.
			sx = (int)(sx -(size_x-base_size_x)/2.0f);
			sy = (int)(96*DeviceInfo.ResolutionWidth);
			sy = (int)(sy + (size_y-base_size_y)/2.0f);
			
			break;
			case 3:
			tim++;
			// Counts frames, not seconds, after blast1 reaches full opacity.
			if(tim>=30){
				NowState=0;
				GameObject.Destroy(gameObject);
			}
			break;
		}
	}
	public virtual  void  Play (){
		PusherFlg=1;
		NowState=1;
	}
	
	/// <summary>
	/// Called only from state 2. It gives the under-copy the same easing with a faster fade of 0.05
	/// per frame, clamping to base size at alpha 1.
	/// </summary>
	public virtual  void  Tex2Fade (){
		size_x2=(int)(size_x2 - (size_x2-base_size_x)/10.0f);
		size_y2=(int)(size_y2 - (size_y2-base_size_y)/10.0f);
		
		tex_col2.a=tex_col2.a + 0.05f;
		if(! (tex_col2.a < 1.0f) ){
				size_x2 =base_size_x;
				size_y2 =base_size_y;
			
				tex_col2.a=1.0f;
		}
		
		sx2 = (int)(base_x*DeviceInfo.ResolutionWidth);
			sx2 = (int)(sx2 -(size_x2-base_size_x)/2.0f);
			sy2 = (int)(96*DeviceInfo.ResolutionWidth);
			sy2 = (int)(sy2 + (size_y2-base_size_y)/2.0f);
		
	}
	public virtual  void  Main (){
	}
}
