/*
 * Plays a two-layer bonus caption. The front starts at 1.8 and the back at 1.3 times base size,
 * and both shrink to base size while fading in. The back reaches full alpha after about 20 frames
 * and the front after about 100, and the front's fade decides when the 30-frame hold and
 * destruction begin. Both layers use the same UV region.
 */
using UnityEngine;
[System.Serializable]
public class MedalBonus : MonoBehaviour 
{
	Texture bonus1;
	Texture bonus2;
	
	//汎用座標
	int sx;
	int sy=30;
	int sx2;
	int sy2=30;
	int size_x=128;
	int size_y=16;
	int size_x2=128;
	int size_y2=16;
	int base_size_x;
	int base_size_y;
	float uv_sx=0.0f;
	float uv_sy=0.1875f;
	float uv_sizex=0.5f;
	float uv_sizey=0.0625f;

	Color tex_col1;
	Color tex_col2;

	//戦闘演出用固有座標(マイナスは左側から)
	int base_x=-10;
	int base_y;
	float jump_y;
	float jump_yvec;

	int tim;
	int effcalltim;
	
	public int BonusFlg;
	public int NowState;
	
	void	Start()
	{
		//画像取得
		bonus1 = CommonObject.GetTexture();
		bonus2 = CommonObject.GetTexture();
		
		BonusFlg = 0;
		NowState = 0;
		
		tex_col1.r = 1.0f;
		tex_col1.g = 1.0f;
		tex_col1.b = 1.0f;
		tex_col1.a = 0;
		
		tex_col2.r = 1.0f;
		tex_col2.g = 1.0f;
		tex_col2.b = 1.0f;
		tex_col2.a = 0;
		
		size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
		size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
		size_x2 = size_x;
		size_y2 = size_y;
		base_size_x = size_x;
		base_size_y = size_y;
		
		//位置セット
		sx = (int)(base_x * DeviceInfo.ResolutionWidth);
		
		// `Start` scales the y anchor by `ResolutionHeight`, but state 2 and `Tex2Fade` recompute
		// it from `ResolutionWidth`. During the animation, the anchor therefore follows the width
		// factor.
		sy = (int)(124 * DeviceInfo.ResolutionHeight);

		sx2 = sx;
		sy2 = sy;
		
		//開始
		Play();
	}
	
	void	OnGUI()
	{
		if((Event.current.type == EventType.Repaint) && (BonusFlg == 1))
		{
			Graphics.DrawTexture(new Rect(sx2,sy2,size_x2,size_y2), bonus2, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey),0,0,0,0, tex_col2);
			Graphics.DrawTexture(new Rect(sx,sy,size_x,size_y), bonus1, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey),0,0,0,0, tex_col1);
		}
	}
	
	void	Update()
	{
		switch(NowState)
		{
		case 0:
			break;
			
		case 1:
			//初期化
			tim = 0;
			
			// State 1 leaves the positions as they are, and state 2 recomputes them on its first
			// frame.
			size_x = (int)(base_size_x * 1.8f);
			size_y = (int)(base_size_y * 1.8f);
			size_x2 = (int)(base_size_x * 1.3f);
			size_y2 = (int)(base_size_y * 1.3f);
			
			tex_col1.a = 0;
			tex_col2.a = 0;

			NowState++;
			break;
			
		case 2:
			//テクスチャ２
			Tex2Fade();
			
			//サイズ変更
			size_x = (int)(size_x - ((size_x - base_size_x)/10f));
			size_y = (int)(size_y - ((size_y - base_size_y)/10f));
			tex_col1.a += 0.01f;
			if( tex_col1.a >= 1.0f )
			{
				size_x = base_size_x;
				size_y = base_size_y;
				tex_col1.a = 1.0f;
				
				NowState++;
			}
			//位置セット
			sx = (int)(base_x * DeviceInfo.ResolutionWidth);
			// x is shifted left by half the extra width, so the caption shrinks toward its resting
			// centre. y is shifted down by half the extra height.
			sx = (int)(sx - ((size_x - base_size_x) / 2f));
			
			sy = (int)(124 * DeviceInfo.ResolutionWidth);
			sy = (int)(sy + ((size_y - base_size_y) / 2f));
			
			break;
			
		case 3:
			//ちょっと待つ
			tim++;
			// `tim` was zeroed in state 1, so this is a 30-frame hold at full size and full
			// opacity.
			if( tim >= 30 )
			{
				NowState=0;
				Destroy(this.gameObject);
			}
			break;
		}
	}
	
	public virtual void Play()
	{
		BonusFlg = 1;
		NowState = 1;
	}
	
	public virtual void Tex2Fade()
	{
		size_x2 = (int)(size_x2 - ((size_x2 - base_size_x)/10f));
		size_y2 = (int)(size_y2 - ((size_y2 - base_size_y)/10f));
		tex_col2.a += 0.05f;
		if( tex_col2.a >= 1.0f )
		{
			size_x2 = base_size_x;
			size_y2 = base_size_y;
			tex_col2.a = 1.0f;
		}
		//位置セット
		sx2 = (int)(base_x * DeviceInfo.ResolutionWidth);
		sx2 = (int)(sx2 - ((size_x2 - base_size_x) / 2f));
		
		sy2 = (int)(124 * DeviceInfo.ResolutionWidth);
		sy2 = (int)(sy2 + ((size_y2 - base_size_y) / 2f));
	}
	
	void 	Main()
	{}
}
