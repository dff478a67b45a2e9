/*
 * Keeps a NumberTex component on the same object showing Score.GetTotalScore(), refreshed every
 * frame. OnGUI toggles its visibility from ProjManage.CheckMainGameInput(). Start sets it up:
 * FirstInit(7,1), left layout, half size, and a position scaled from reference coordinates.
 */
using UnityEngine;


[System.Serializable]
public class ScoreTexScript : MonoBehaviour
{
	NumberTex numobj;
	
	Texture coin_base;
	int sx = 0, sy = 140;
	int size_x = 64, size_y = 32;
	float uv_sx = 0.75f,uv_sy = 4.0f/16.0f;
	float uv_sizex=2.0f/16.0f,uv_sizey=1.0f/16.0f;
	
	// Use this for initialization
	public virtual  void  Start (){
		coin_base=CommonObject.GetTexture();
		// NumberTex must be on this same GameObject; Update and OnGUI use numobj without a null
		// check.
		numobj = (NumberTex)gameObject.GetComponent(typeof(NumberTex));
		numobj.FirstInit(7,1);
		numobj.LeftLayout();
		numobj.SetNumSize(0.5f);
		
		size_x = (int)(size_x*DeviceInfo.ResolutionWidth);
		size_y = (int)(size_y*DeviceInfo.ResolutionHeight);
		sy = (int)(sy*DeviceInfo.ResolutionHeight);
		sx = 0;
		
		// The y reference is 16 * 8.3125 = 133 pixels before scaling by resolution height.
		numobj.SetPosition((int)(20*DeviceInfo.ResolutionWidth),(int)(16*8.3125f*DeviceInfo.ResolutionHeight));
	}
	
	public virtual  void  OnGUI (){
		GUI.depth = 10;
		
		if(ProjManage.CheckMainGameInput()!=0)
			numobj.SetPutFlg(1);
		else
			numobj.SetPutFlg(0);
	}
	
	public virtual  void  Update (){
		numobj.SetNumber(Score.GetTotalScore());
	}
	
	public virtual  void  Main (){
	}
}
