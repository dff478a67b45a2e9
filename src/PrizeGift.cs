/*
 * Plays a two-layer caption near the left edge that shrinks to its base size while fading in,
 * holds for 30 frames, then destroys itself. Start scales a 128×16 base to the device and calls
 * Play. Update runs states 1 to 3, with Tex2Fade easing the back layer faster than the front one.
 * OnGUI draws the back layer first while PrizeFlg is 1.
 */
using UnityEngine;

[System.Serializable]
public class PrizeGift : MonoBehaviour {
    Texture gift1;
    Texture gift2;
    int sx = 0, sy = 30;
    int sx2 = 0, sy2 = 30; 
    public int PrizeFlg;
    public int NowState;
    int tim;

	int size_x = 128;
	int size_y = 16;
	int size_x2 = 128;
	int size_y2 = 16;
	int base_size_x;
	int base_size_y;
	
	float uv_sx = 0.5f;
	float uv_sy = 0.8125f;
	float uv_sizex = 0.5f;
	float uv_sizey = 0.0625f;
	
    Color tex_col1;
    Color tex_col2;
	
	/// <summary>
	/// This x anchor is unscaled; every position update multiplies it by the width ratio.
	/// </summary>
	int base_x = -20;
	int base_y;
	float jump_y;
	float jump_yvec;
	int effcalltim;
	
    // Use this for initialization
    public void Start () {
		gift1 = CommonObject.GetTexture();
		gift2 = CommonObject.GetTexture();

        PrizeFlg = 0;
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
        sy = (int)(236*DeviceInfo.ResolutionHeight);
    	sy = (int)(sy+size_y/2f);
        sx2 = sx;
        sy2 = sy;
        
        Play();
    }

    public void OnGUI()
    {
        if (Event.current.type == EventType.Repaint && PrizeFlg==1)
        {
            Graphics.DrawTexture(new Rect(sx2, sy2, size_x2, size_y2), gift2, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey), 0, 0, 0, 0, tex_col2);
            Graphics.DrawTexture(new Rect(sx, sy, size_x, size_y), gift1, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey), 0, 0, 0, 0, tex_col1);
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
               // The front layer starts at 1.8× base and the back at 1.3×; with an unscaled base
               // width of 128 these are 230 and 166.
               size_x = (int)(base_size_x * 1.8f);
               size_y = (int)(base_size_y * 1.8f);
               size_x2 = (int)(base_size_x * 1.3f);
               size_y2 = (int)(base_size_y * 1.3f);
               tex_col1.a = 0;
               tex_col2.a = 0;
    			NowState++;
    		break;

    	case 2:
    		 Tex2Fade();
             // Each frame closes a tenth of the gap to the base size. With front alpha rising 0.01
             // per frame, this state lasts about 100 frames before the sizes snap to base.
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
        	// x moves left by half the width excess, which keeps the rect centred on where its
        	// base-width rect will sit; y moves down by half the height excess.
        	sx = (int)( base_x * DeviceInfo.ResolutionWidth );
			sx = (int)( sx - (size_x - base_size_x)/ 2f);
            sy = (int)(236*DeviceInfo.ResolutionHeight);
            sy = (int)(sy+( size_y - base_size_y )/ 2f);               

    		break;

    	case 3: //カウント
    		tim++;
    		// Holds the finished caption for 30 frames, then destroys the object.
    		if(tim >=30 ){
	    		NowState=0;
    			Destroy(this.gameObject);
    		}
    		break;
    	}
    }

    public void Play()
    {
        PrizeFlg = 1;
        NowState = 1;
    }


    /// <summary>
    /// Uses the same easing as the front layer, but alpha rises 0.05 per frame, so the back layer
    /// is opaque and at base size after about 20 frames. Later calls keep it there.
    /// </summary>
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
        sy2 = (int)(236*DeviceInfo.ResolutionHeight);
        sy2 = (int)(sy2+( size_y2 - base_size_y )/ 2f);  
    }


}
