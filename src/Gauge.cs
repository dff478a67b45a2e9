/*
 * Tracks EXP and eases an integer pixel width, `g_size_x`, toward the EXP ratio of a 68-unit bar
 * scaled by `DeviceInfo.ResolutionWidth`. It uses the same five-step easing and the same
 * full-then-empty wrap on level-up as the canvas gauge. `Start` places the frame and bar from the
 * screen centre and the resolution factors, then seeds the width from the current EXP.
 */
using UnityEngine;

[System.Serializable]
public class Gauge : MonoBehaviour 
{
	Texture tex;
	Material mat;

	//
	// 枠
	//
	int b_sx;
	int b_sy;
	int b_size_x=80;
	int b_size_y=16;
	float b_ux=0.625f;
	float b_uy=0.375f;
	float b_usizex=90.0f/960.0f;
	float b_usizey=30.0f/960.0f;

	//
	// ゲージ
	//
	int g_sx;
	int g_sy;
	int g_size_x;
	int g_size_y=16;
	float g_ux=0.71875f;
	float g_uy=0.375f;
	float g_usizex=30.0f/960.0f;
	float g_usizey=30.0f/960.0f;

	//ゲージ値
	float bar_max=68;
	float bar_now;
	float bar_next;
	int old_exp;
	int old_expmax;
	float bar_vec;
	int anm_req;//アニメーションの要求

	void	Start()
	{
		//画像取得
		tex = CommonObject.GetTexture();
		mat = CommonObject.GetMaterial();

		b_sx = (int)(Screen.width / 2f);
		// Example: at 960 wide and factor 1, the frame sits at x 486 and the bar, six units
		// further right, at 492.
		b_sx = (int)(b_sx + (6 * DeviceInfo.ResolutionWidth));
		b_sy = (int)(099 * DeviceInfo.ResolutionHeight);

		b_size_x = (int)(b_size_x * DeviceInfo.ResolutionWidth);
		b_size_y = (int)(b_size_y * DeviceInfo.ResolutionHeight);

		g_sx = (int)(b_sx + (6 * DeviceInfo.ResolutionWidth));
		g_sy = b_sy;
		g_size_y = (int)(g_size_y * DeviceInfo.ResolutionHeight);

		//コントロール
		anm_req = 0;
		old_exp = Exp.GetExp();
		old_expmax = Exp.GetExpMax();

		float exp = old_exp;
		float expmax = old_expmax;

		bar_now = (exp / expmax);
		bar_now *= bar_max;
		bar_now *= DeviceInfo.ResolutionWidth;

		// The width is floored, so a full bar at factor 1.5 is 102 pixels.
		g_size_x = Mathf.FloorToInt(bar_now);
	}

	void	Update()
	{
		//EXP更新する
		float exp = 0f;
		float expmax = 0f;
		float tmp = 0f;

		if( Exp.GetExp() != old_exp )
		{
			//最初の準備
			anm_req = 1;

			if( Exp.GetExp() < old_exp )
			{
				//次は新しいレベルの枠なので、0を再設定する。
				//まだ処理していないなら
				if( anm_req != 2 )
				{
					expmax = old_expmax;
					old_exp = Exp.GetExp();//EXP更新
					exp = expmax;
					anm_req = 2;
				}
			}
			else
			{
				//新しいEXPを設定
				old_exp = Exp.GetExp();
				exp = Exp.GetExp();
				expmax = Exp.GetExpMax();
			}

			//値を計算
			tmp = (exp / expmax);

			tmp *= bar_max;

			bar_next = tmp;
			bar_next *= DeviceInfo.ResolutionWidth;

			bar_vec = (bar_next - bar_now) / 5f;
		}

		//アニメ
		if( anm_req != 0 )
		{
			bar_now += bar_vec;

			//次の値に到達したか？
			if( bar_now >= bar_next )
			{
				bar_now = bar_next;
				
				//0まで落ちたか？
				if( anm_req == 2 )
				{
					//アニメに達したら、現値と旧値0に

					old_exp = 0;
					// With `old_exp` at 0, the next frame animates the width up from empty to the
					// new level's EXP, unless that EXP is 0.
					bar_now = 0;
				}
				
				anm_req = 0;
			}

			g_size_x = Mathf.FloorToInt(bar_now);
		}
	}
	
	void 	Main()
	{}
}
