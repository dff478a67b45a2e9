/*
 * Plays a two-layer caption near the left edge that zooms and fades in, holds, shrinks away, and
 * then tells PopUpManage to forget it before destroying itself. PopUpManage keeps one instance:
 * its PrizeSlow call restarts this one through Play, and PrizeSlowEnd calls End. Start scales a
 * 256×32 base to the device, plays the sound and calls Play. Update runs states 1 to 5, and OnGUI
 * draws the back layer first while PrizeSlowFlg is 1.
 */
using UnityEngine;

[System.Serializable]
public class PrizeSlow : MonoBehaviour {
    Texture prizeslow1;
    Texture prizeslow2;
    int sx = 0, sy = 30;
    int sx2 = 0, sy2 = 30; 
    public int PrizeSlowFlg;
    public int NowState;
    int tim;

	int size_x = 256;
	int size_y = 32;
	int size_x2 = 256;
	int size_y2 = 32;
	int base_size_x;
	int base_size_y;
	
	float uv_sx = 0f;
	float uv_sy = 0f;
	float uv_sizex = 0.5f;
	float uv_sizey = 0.0625f;
	
    Color tex_col1;
    Color tex_col2;
	
	int base_x = -20;
	int base_y;

    // Use this for initialization
    public void Start () {
        prizeslow1 = CommonObject.GetTexture();
        prizeslow2 = CommonObject.GetTexture();

        PrizeSlowFlg = 0;
        NowState = 0;

        tex_col1.r = 1;
        tex_col1.g = 1;
        tex_col1.b = 1;
        tex_col1.a = 0;

        tex_col2.r = 1;
        tex_col2.g = 1;
        tex_col2.b = 1;
        tex_col2.a = 0;

        size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
        size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
        size_x2 = size_x;
        size_y2 = size_y;
        base_size_x = size_x;
        base_size_y = size_y;
        
        
    	sx = (int)( base_x * DeviceInfo.ResolutionWidth );
    	sx = (int)( sx - size_x / 2f );
        sy = (int)(208*DeviceInfo.ResolutionHeight);
    	sy = (int)(sy+size_y/2f);
        sx2 = sx;
        sy2 = sy;
        
        Play();
        MedalSound.PrizeSlow();
    }

    public void OnGUI()
    {
        if (Event.current.type == EventType.Repaint && PrizeSlowFlg==1)
        {
            Graphics.DrawTexture(new Rect(sx2, sy2, size_x2, size_y2), prizeslow2, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey), 0, 0, 0, 0, tex_col2);
            Graphics.DrawTexture(new Rect(sx, sy, size_x, size_y), prizeslow1, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey), 0, 0, 0, 0, tex_col1);
        }
    }

    // Update is called once per frame
    public void Update()
    {
    	switch(NowState){
    	case 0: 
    		break;
    	
    	case 1: //表示
    			tim = 0;
               // The front layer starts at twice the base size and the back at 1.3×. Both return
               // to transparent, so a replay through Play fades in again.
               size_x = (int)(base_size_x * 2.0f);
               size_y = (int)(base_size_y * 2.0f);
               size_x2 = (int)(base_size_x * 1.3f);
               size_y2 = (int)(base_size_y * 1.3f);
               tex_col1.a = 0;
               tex_col2.a = 0;
    			NowState++;
    		break;

    	case 2:
    		 Tex2Fade();
             // Uses tenth-of-gap easing with alpha rising 0.01 per frame, so about 100 frames pass
             // before the sizes snap to base and the hold begins.
             size_x = (int)(size_x - (size_x - base_size_x) / 10f);
             size_y = (int)(size_y - (size_y - base_size_y) / 10f);
             tex_col1.a += 0.01f;
             if (tex_col1.a >= 1.0f)
             {
                 size_x = base_size_x;
                 size_y = base_size_y;
                 tex_col1.a = 1.0f;
            	NowState++;
             }
        	sx = (int)( base_x * DeviceInfo.ResolutionWidth );
			sx = (int)( sx - (size_x - base_size_x)/ 2f);
            sy = (int)(208*DeviceInfo.ResolutionHeight);
            sy = (int)(sy+( size_y - base_size_y )/ 2f);               

    		break;

    	case 3: //カウント
    		tim++;
    		// After 30 frames this moves on to the shrink by itself; an End call during the hold
    		// skips the rest of it.
    		if(tim >=30 ){
					tim= 0;
	    		NowState++;
    		}
    		break;
    	case 4:
    		// Both layers lose a sixth of their size per frame and share the front layer's rect.
    		// With the int cast, a width of 256 runs 213, 177, 147, 122 and onward; small widths
    		// fall by at least one, as in 5, 4, 3, 2, 1, 0, and reaching 0 ends the state.
    		size_x	= (int)(size_x - (size_x / 6f));
    		size_y	= (int)(size_y - (size_y / 6f));
            size_x2 = size_x;
            size_y2 = size_y;
    		if(size_x <= 0.1f){
		    	NowState++;
    		}
        	sx = (int)( base_x * DeviceInfo.ResolutionWidth );
			sx = (int)( sx - (size_x - base_size_x)/ 2f);
            sy = (int)(180*DeviceInfo.ResolutionHeight);
            sy = (int)(sy+size_y/2f);
            sx2 = sx;
            sy2 = sy;
    		break;
    	case 5:
	    	NowState = 0;
    		// Clears the manager's reference before Destroy, so a later PopUpManage.PrizeSlow call
    		// instantiates a new copy instead of replaying this one.
    		PopUpManage.PrizeSlowDel();
    		Destroy(this.gameObject);
    		break;
    	}
    }

    public void Play()
    {
        PrizeSlowFlg = 1;
        NowState = 1;
    }
    /// <summary>
    /// Advances the state by one from wherever it is; the manager calls this through PrizeSlowEnd.
    /// </summary>
    public void End(){ NowState++; }


    public void Tex2Fade()
    {
        size_x2 = (int)(size_x2 - (size_x2 - base_size_x) / 10f);
        size_y2 = (int)(size_y2 - (size_y2 - base_size_y) / 10f);
        tex_col2.a += 0.05f;
        if (tex_col2.a >= 1.0f)
        {
            size_x2 = base_size_x;
            size_y2 = base_size_y;
            tex_col2.a = 1.0f;
        }
		sx2 = (int)( base_x * DeviceInfo.ResolutionWidth );
		sx2 = (int)( sx2 - (size_x2 - base_size_x)/ 2f);
        sy2 = (int)(208*DeviceInfo.ResolutionHeight);
        sy2 = (int)(sy2+( size_y2 - base_size_y )/ 2f);  
    }


}
