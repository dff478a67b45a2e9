/*
 * A splash screen. OnGUI paints a white backdrop, centres tex512 (halved when
 * DeviceInfo.ResolutionWidth is 1), then covers the screen with black at alpha squared. Update
 * runs three states: fade in from black, hold for time seconds, fade back to black, then load the
 * "title" scene.
 */
using UnityEngine;


[System.Serializable]
public class Logo : MonoBehaviour
{
	public Texture white;
	public Texture black;
	public Texture tex512;
	/// <summary>
	/// Hold duration in seconds for state 1.
	/// </summary>
	float time = 1.0f;	//0.2か0.5はいいかんじかな
	float alpha;
	int state;
	
	// Use this for initialization
	public virtual  void  Start (){
	
		state = 0;
		alpha = 1.0f;
	
	}
	
	public virtual  void  OnGUI (){
	
		
		//base
		Color c = new Color(GUI.color.r,GUI.color.g,GUI.color.b,1.0f);
		GUI.color=c
		;
	
		//画面いっぱいの白テクスチャ
		if(Event.current.type.Equals(EventType.Repaint))Graphics.DrawTexture( new Rect( 0 , 0 , Screen.width , Screen.height ) 
				,white,new Rect( 0,0,8,8 ),0,0,0,0 );
	
		//ロゴ
		Rect r=new Rect();
		r.width = tex512.width;
		r.height = tex512.height;
		if(DeviceInfo.ResolutionWidth==1){
			r.width=r.width*0.5f;
			r.height=r.height*0.5f;
		}
		r.x = Screen.width  * 0.5f - r.width  * 0.5f;
		r.y = Screen.height * 0.5f - r.height * 0.5f;
		//GUIにロゴ描画
		GUI.DrawTexture( r , tex512 );
		
		//いい感じの黒テクスチャ
		float alpha2 = alpha*alpha;
		var c2 = new Color(GUI.color.r,GUI.color.g,GUI.color.b,alpha2);
		GUI.color=c2
		;
		GUI.DrawTexture( new Rect( 0 , 0 , Screen.width , Screen.height )
				,black,ScaleMode.StretchToFill,true );
		
	
	}
	public virtual  void  Update (){
	
		switch(state){
			// Alpha falls by 2 per second, so going from 1 to 0 takes about half a second.
			case 0:
			//ロゴを真黒から映して行こう
			alpha -= Time.deltaTime * 2.0f;
			//テクスチャを消したら次へ移行する
			if(! (alpha >= 0) ){
				state++;
	
				alpha = 0;
			}
			break;
			case 1:
	
			time-=Time.deltaTime;
			//所定時間待ったらおしまい
			if(! (time >= 0) ){
				state++;
			}
			break;
			case 2:
			//おわったのでもう一度暗くなって次の画面へ行く
			alpha += Time.deltaTime * 2.0f;
			// The scene loads once alpha passes 1, about half a second after the hold ends.
			if(! (alpha <= 1) ){
				alpha = 1;
				
				Application.LoadLevel("title");
			}
			break;
		
		}
	}
	
	public virtual  void  Main (){
	}
}
