/*
 * Shows a level-up banner that hops once and then removes itself. `Start` sizes it, plays the
 * level-up sound and calls `Play`. `Update` then steps through setup, a gravity hop with random
 * star effects, a 30-frame pause and destruction. The banner is drawn only while `LevelUpFlg` is
 * 1.
 */
using UnityEngine;
[System.Serializable]
public class LevelUp : MonoBehaviour 
{
	Texture levelup;
	
	//基本座標
	int sx;
	int sy=30;
	int size_x=256;
	int size_y=32;
	float uv_sx=0.5f;
	float uv_sy=0.125f;
	float uv_sizex=0.5f;
	float uv_sizey=0.0625f;

	int base_y;
	float jump_y;
	float jump_yvec;

	int tim;
	int effcalltim;

	public int LevelUpFlg;
	public int NowState;

	float dbg_tim;

	void	Start()
	{
		//画像取得
		levelup = CommonObject.GetTexture();

		LevelUpFlg = 0;
		NowState = 0;

		size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
		size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
		sx = (int)(Screen.width / 2f);
		sx = (int)(sx - (size_x / 2f));
		sy = (int)(Screen.height / 2f);
		sy = (int)(sy + (size_y / 2f));
		
		//開始
		Play();
		
		//Sound
		MedalSound.LevelUp();
	}

	void	OnGUI()
	{
		if((Event.current.type == EventType.Repaint) && (LevelUpFlg == 1))
		{
			Graphics.DrawTexture(new Rect(sx,sy,size_x,size_y), levelup, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey),0,0,0,0);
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
			effcalltim = 0;

			jump_yvec = -3f;
			jump_y = Screen.height / 2f;
			// State 1 replaces the y set in `Start`: the resting line is 80 scaled units below the
			// screen centre.
			jump_y += (80 * DeviceInfo.ResolutionHeight);
			base_y = (int)jump_y;
			sy = (int)jump_y;

			//エフェクト
			EffectCall();

			NowState++;
			break;

		case 2:
			//ランダムエフェクト
			RandomEffect();

			//ジャンプ動作
			jump_y += jump_yvec;
			// Starting at a velocity of -3 and adding 0.15 a frame, the banner rises about 31.5
			// unscaled pixels by frame 20 and lands back on `base_y` around frame 41.
			jump_yvec += 0.15f;

			if( jump_y >= base_y )
			{
				jump_y = base_y;
				NowState++;
			}
			sy = (int)jump_y;
			break;

		case 3:
			//ちょっと待つ
			tim++;
			if( tim >= 30 )
			{
				tim = 0;
				NowState++;
			}
			break;
			
		case 4:
			//終了
			NowState=0;
			LevelUpFlg = 0;
			Destroy(this.gameObject);
			break;
		}
	}

	public virtual void Play()
	{
		LevelUpFlg = 1;
		NowState = 1;
	}

	public virtual void EffectCall()
	{
		//キラキラさせる
		Vector3 pos = new Vector3();
		pos = new Vector3(-2.2f, 2.95f, -3);
		EffectMain.StarEffect(pos);
		pos = new Vector3(2.2f, 2.95f, -3);
		EffectMain.StarEffect(pos);
	}

	public virtual void RandomEffect()
	{
		effcalltim++;
		if( effcalltim >= 12 )
		{
			// `Random.Range` with ints excludes the maximum, so the counter restarts at 0 to 7.
			// The next star therefore appears 5 to 12 frames later.
			effcalltim = UnityEngine.Random.Range(0,8);
			Vector3 pos = new Vector3();
			pos = new Vector3(UnityEngine.Random.Range(-2.0f,2.0f), UnityEngine.Random.Range(2.95f,3.95f), -3);
			EffectMain.StarEffect(pos);
		}
	}

	void 	Main()
	{}
}
