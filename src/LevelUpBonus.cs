/*
 * Pops a bonus icon chosen by type beside the screen centre; types other than 1, 2 and 3 draw
 * nothing. The icon grows from zero toward 1.5 times its base size, settles back to base size,
 * waits 60 frames and destroys itself. Each frame, its rectangle is recentred on `base_pos` so it
 * scales about its middle.
 */
using UnityEngine;
[System.Serializable]
public class LevelUpBonus : MonoBehaviour 
{
	Texture icon;	//アイコン
	public int type;	//タイプ

	//戦闘演出
	public int state;
	public int tim;		// 待ち演出

	public float scale_x;	// 拡大倍率
	public float scale_y;

	//表示位置
	public Rect base_pos = new Rect(196,24,32,32);
	public Rect pos;

	public Rect momiji_uv = new Rect( 0.5f,0.5f,1/16f,1/16f );
	public Rect prize_uv = new Rect( 0.5f+(1/16f),0.5f,1/16f,1/16f );
	public Rect coin_uv = new Rect( 0.5f+(1/16f)+(1/16f),0.5f,1/16f,1/16f );

	void	Start()
	{
		//画像取得
		icon = CommonObject.GetTexture();

		//制御
		state = 0;
		tim = 0;

		//位置特定
		base_pos = new Rect((Screen.width/2f) + (60 * DeviceInfo.ResolutionHeight),32,32,32);
		base_pos.y *= DeviceInfo.ResolutionHeight;
		base_pos.width *= DeviceInfo.ResolutionWidth;
		base_pos.height *= DeviceInfo.ResolutionHeight;

		//位置セット
		pos = base_pos;
	}

	void	OnGUI()
	{
		GUI.depth = 8;
		if( Event.current.type == EventType.Repaint )
		{
			//種類
			switch( type  )
			{
			case 1://もみじ
				Graphics.DrawTexture(pos, icon, momiji_uv,0,0,0,0);
				break;
			case 2://チャレンジ賞
				Graphics.DrawTexture(pos, icon, prize_uv,0,0,0,0);
				break;
			case 3://コイン
				Graphics.DrawTexture(pos, icon, coin_uv,0,0,0,0);
				break;
			}
		}
	}

	void	Update()
	{
		switch( state )
		{
		case 0:
			//拡大倍率
			scale_x = base_pos.width * 1.5f;
			scale_y = base_pos.height * 1.5f;
			pos.width = 0;
			pos.height = 0;
			
			tim = 120;
			state++;
			break;
		case 1://拡大
			ScaleUp();
			break;
		case 2://縮小
			ScaleDown();
			break;
		case 3://表示後
			tim++;
			if( tim >= 60 )
			{
				Destroy(this.gameObject);
			}
			break;
		}
	}

	//拡大
	public virtual void ScaleUp()
	{
		// Each frame closes a fifth of the gap, so the gap shrinks by a factor of 0.8. A 32-unit
		// base (target 48) comes within 0.2 after about 25 frames.
		pos.width = pos.width + ((scale_x - pos.width) / 5);
		pos.height = pos.height + ((scale_y - pos.height) / 5);
		// Only the width is tested, and the height follows it in the same ratio.
		if( scale_x - pos.width <= 0.2f )
		{
			scale_x = base_pos.width;
			scale_y = base_pos.height;
			state++;
		}
		
		//座標をセンターに戻す
		pos.x = base_pos.x + ((base_pos.width-pos.width)/2);
		pos.y = base_pos.y + ((base_pos.height-pos.height)/2);
	}
	
	//縮小
	public virtual void ScaleDown()
	{
		pos.width = pos.width + ((scale_x - pos.width) / 5);
		pos.height = pos.height + ((scale_y - pos.height) / 5);
		// Approaching from above, the test passes once the width is within 0.2 of base size. For a
		// 32-unit base, that is about 20 frames after the switch.
		if( scale_x - pos.width >= -0.2f )
		{
			tim = 0;
			state++;
		}
		
		//座標をセンターに戻す
		pos.x = base_pos.x + ((base_pos.width-pos.width)/2);
		pos.y = base_pos.y + ((base_pos.height-pos.height)/2);
	}

	public virtual void SetType(int t)
	{
		type = t;
	}
	
	void 	Main()
	{}
}
