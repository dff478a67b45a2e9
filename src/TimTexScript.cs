/*
 * Draws one cell of the shared CommonObject texture, a 2/16 by 2/16 UV region at (0.75, 0.25),
 * with the shared material. The box is 64 by 64 pixels, scaled for the device, at the left edge.
 * It draws only on Repaint while CheckMainGameInput() is nonzero.
 */
using UnityEngine;


[System.Serializable]
public class TimTexScript : MonoBehaviour
{
	
	public Texture time_base;
	Material time_mat;
	int sx = 0, sy = 120;
	int size_x = 64, size_y = 64;
	float uv_sx = 0.75f,uv_sy = 4.0f/16.0f;
	float uv_sizex=2.0f/16.0f,uv_sizey=2.0f/16.0f;
	
	// Use this for initialization
	public virtual  void  Start (){
		
		time_base=CommonObject.GetTexture();
		time_mat=CommonObject.GetMaterial();
		
		size_x = (int)(size_x*DeviceInfo.ResolutionWidth);
		size_y = (int)(size_y*DeviceInfo.ResolutionHeight);
		// Only sy is scaled, by height from the 120 reference; sx stays at the left edge.
		sy = (int)(sy*DeviceInfo.ResolutionHeight);
		sx = 0;
		
	}
	
	public virtual  void  OnGUI (){
		GUI.depth = 10;
		if(Event.current.type.Equals(EventType.Repaint) && ProjManage.CheckMainGameInput()!=0)
			Graphics.DrawTexture( new Rect( sx,sy,size_x,size_y ) 
				,time_base,new Rect( uv_sx,uv_sy,uv_sizex,uv_sizey ),0,0,0,0,time_mat );
	}
	
	public virtual  void  Update (){
	}
	
	public virtual  void  Main (){
	}
}
