/*
 * Plays a two-layer caption centred horizontally below mid-screen that shrinks to its base size
 * while fading in, then destroys itself. Start scales the base size to the device, positions both
 * layers and calls Play. Update steps through states 1 to 3, with Tex2Fade easing the back layer
 * faster than the front one. OnGUI draws both layers from the same atlas rect while BonusFlg is 1.
 */
using UnityEngine;

[System.Serializable]
public class PrizeBonus : MonoBehaviour {
    Texture bonus1;
    Texture bonus2;
    int sx = 0, sy = 30;
    int sx2 = 0, sy2 = 30; 
    public int BonusFlg;
    public int NowState;
    int tim;

	int size_x = 256;
	int size_y = 32;
	int size_x2 = 256;
	int size_y2 = 32;
	int base_size_x;
	int base_size_y;
	
	float uv_sx = 0.5f;
	float uv_sy = 0.9375f;
	float uv_sizex = 0.5f;
	float uv_sizey = 0.0625f;
	
    Color tex_col1;
    Color tex_col2;

	int base_y;
	float jump_y;
	float jump_yvec;
	int effcalltim;

    // Use this for initialization
    public void Start () {
		bonus1 = CommonObject.GetTexture();
		bonus2 = CommonObject.GetTexture();

        BonusFlg = 0;
        NowState = 0;

        tex_col1.r = 1;
        tex_col1.g = 1;
        tex_col1.b = 1;
        tex_col1.a = 0;

        tex_col2.r = 1;
        tex_col2.g = 1;
        tex_col2.b = 1;
        tex_col2.a = 0;

        // The 256×32 base is scaled by the device ratios, and both layers ease back to these
        // values.
        size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
        size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
        size_x2 = size_x;
        size_y2 = size_y;
        base_size_x = size_x;
        base_size_y = size_y;
        
    	sx = (int)(Screen.width / 2f);
    	sx = (int)(sx-size_x / 2f);
        sy = (int)(Screen.height/2f+140*DeviceInfo.ResolutionHeight);
    	sy = (int)(sy+size_y/2f);
        sx2 = sx;
        sy2 = sy;
        
        Play();
    }

    public void OnGUI()
    {
        if (Event.current.type == EventType.Repaint && BonusFlg==1)
        {
            // The back layer is drawn first, so the front layer covers it.
            Graphics.DrawTexture(new Rect(sx2, sy2, size_x2, size_y2), bonus2, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey), 0, 0, 0, 0, tex_col2);
            Graphics.DrawTexture(new Rect(sx, sy, size_x, size_y), bonus1, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey), 0, 0, 0, 0, tex_col1);
        }
    }

    // Update is called once per frame
    public void Update()
    {
    	switch(NowState){
    	case 0: 
    		break;
    	
    	case 1: //表示
    			// The front layer starts at 1.8× base and the back at 1.3×, both transparent; a
    			// width of 256 gives 460 and 332 after truncation.
    			tim = 0;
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
             // Each frame removes a tenth of the remaining gap, so a width of 460 runs 439, 420
             // and so on. Once the gap is under ten, the int cast still drops at least one pixel
             // per frame, so the size reaches the base.
             size_x = (int)(size_x - (size_x - base_size_x) / 10f);
             size_y = (int)(size_y - (size_y - base_size_y) / 10f);
             // Front alpha rises 0.01 per frame, so this state lasts about 100 frames; the back
             // layer, rising 0.05, settles after about 20.
             tex_col1.a += 0.01f;
             if (tex_col1.a >= 1.0f)
             {
                 size_x = base_size_x;
                 size_y = base_size_y;
                 tex_col1.a = 1.0f;
            	NowState++;
             }
             sx = (int)(Screen.width / 2f);
             sx = (int)(sx-size_x / 2f);
             sy = (int)(Screen.height/2f+140*DeviceInfo.ResolutionHeight);
             // The top edge is pushed down by half the height excess, and this offset falls to
             // zero as the size settles.
             sy = (int)(sy+( size_y - base_size_y )/ 2f);               
    		break;

    	case 3: //カウント
    		tim++;
    		// tim is at least 1 after the increment, so the object is destroyed on the first frame
    		// of this state.
    		if(tim >=0 ){
	    		NowState=0;
    			Destroy(this.gameObject);
    		}
    		break;
    	}
    }

    public void Play()
    {
        BonusFlg = 1;
        NowState = 1;
    }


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
        sx2 = (int)(Screen.width / 2f);
        sx2 = (int)(sx2-size_x2 / 2f);
        sy2 = (int)(Screen.height/2f+140*DeviceInfo.ResolutionHeight);
        sy2 = (int)(sy2+( size_y2 - base_size_y )/ 2f);  
    }


}
