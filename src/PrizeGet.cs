/*
 * Shows one caption that hops up and drops back to its resting height, plays the prize sound, then
 * destroys itself. Start sizes it to the device and calls Play, Update runs a short state machine,
 * and OnGUI draws the caption while PrizeGetFlg is 1.
 */
using UnityEngine;

[System.Serializable]
public class PrizeGet : MonoBehaviour {
    Texture prizeget;
    int sx = -16, sy = 30;

    int size_x = 128;
    int size_y = 16;
	
	float uv_sx = 0f;
	float uv_sy = 0.125f;
	float uv_sizex = 0.5f;
	float uv_sizey = 0.0625f;
	
    public int PrizeGetFlg;
    public int NowState; 
    int base_y;
    float jump_y;
    float jump_yvec;
    int tim;


    // Use this for initialization
    public void Start () {
		prizeget = CommonObject.GetTexture();
		
		PrizeGetFlg  = 0;
		NowState = 0;
        size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
        size_y = (int)(size_y * DeviceInfo.ResolutionHeight);

        sx = (int)(sx * DeviceInfo.ResolutionWidth);
    	sy = (int)(Screen.height/2f);
    	sy = (int)(sy + size_y /2f);
        Play();
        MedalSound.PrizeGet();
    }

    public void OnGUI()
    {
        if (Event.current.type == EventType.Repaint && PrizeGetFlg == 1)
        {
            Graphics.DrawTexture(new Rect(sx, sy, size_x, size_y), prizeget, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey), 0, 0, 0, 0);                
        }
    }

    public void Update()
    {
    	switch(NowState){
    	case 0: 
    		break;
    	
    	case 1: //真ん中背景　ジャンプ
			tim = 0;
			// GUI y grows downward, so the negative velocity lifts the caption from its rest at
			// mid-screen plus 56 scaled pixels.
			jump_yvec = -3.0f;
			jump_y = Screen.height;
			jump_y /=2;
			jump_y+=56*DeviceInfo.ResolutionHeight;
			base_y = (int)(jump_y);
			sy = (int)(jump_y);


    			NowState++;
    		break;
    	
    	case 2: 
        		// Velocity grows 0.15 per frame, so the rise peaks after 20 frames about 31.5
        		// pixels up, and y is back at base_y after about 41 frames.
        		jump_y	+= jump_yvec;
        		jump_yvec+= 0.15f;
        		if( jump_y >= base_y ) {
        			jump_y=base_y;
        			NowState++;
        		}
        		sy = (int)( jump_y );
    		break;
    	case 3:
			tim++;
			// tim is at least 1 here, so the state advances on its first frame.
			if(tim>=0)
    	    {
    	    	tim = 0;
    			NowState++;
    		}
    		break;
    	case 4: //終わって非表示のカウント
    		NowState = 0;
			PrizeGetFlg = 0;
    		Destroy(this.gameObject);
    		break;
    	}
    }
    public void Play(){
    	PrizeGetFlg = 1;
    	NowState = 1;
    }
    
}
