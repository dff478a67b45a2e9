/*
 * Draws Score.GetTimeCount() as a centred label in a rect scaled from a (32,130,32,16) reference.
 * It draws only while main-game input is active and the score does not exceed
 * StateSystem.coin_max.
 */
using UnityEngine;

[System.Serializable]
public class ScoreRegen : MonoBehaviour
{
	public GUIStyle gui_style;
	private Rect rect=new Rect(32,130,32,16);
	
	// Use this for initialization
	public virtual  void  Start (){
	
		gui_style=CommonObject.GetGUIStyle();
		
		rect.x = rect.x*DeviceInfo.ResolutionWidth;
		rect.y = rect.y*DeviceInfo.ResolutionHeight;
		
		rect.width*=DeviceInfo.ResolutionWidth;
		rect.height*=DeviceInfo.ResolutionHeight;
		
	}
	
	public virtual  void  OnGUI (){
		
		if(ProjManage.CheckMainGameInput()==0)return;
		if(Score.GetScore()>StateSystem.coin_max)return;
		
		GUI.depth=0;
		if(Event.current.type.Equals(EventType.Repaint)){
			
			// Alignment is changed only around this label and set to UpperLeft afterwards, which
			// matters if the same style object is used elsewhere.
			gui_style.alignment=TextAnchor.UpperCenter;
			
			GUI.Label(rect,Score.GetTimeCount().ToString(),gui_style);
			
			gui_style.alignment=TextAnchor.UpperLeft;
		}
	}
	
	public virtual  void  Main (){
	}
}
