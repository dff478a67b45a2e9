/*
 * On each repaint, draws two area textures side by side along the bottom edge of the screen, the
 * right one mirrored. Sizes follow the device resolution factors.
 */
using UnityEngine;
[System.Serializable]
public class GetArea : MonoBehaviour 
{
	public Texture areatex_l;
	public Texture areatex_r;

	int sx;
	int sx2=256;
	int sy=352;
	int size_x=256;
	int size_y=128;
	float uv_sx=0.5f;
	float uv_sy=0.25f;
	float uv_sizex=0.5f;
	float uv_sizey=0.125f;

	void	Start()
	{
		size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
		size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
		sy = Screen.height - size_y;

		sx2 = (int)(sx2 * DeviceInfo.ResolutionWidth);
	}

	void	OnGUI()
	{
		//描画処理は何度も呼ばれている
		if( Event.current.type == EventType.Repaint )
		{
			Graphics.DrawTexture(new Rect(sx,sy,size_x,size_y), areatex_l, new Rect(uv_sx, uv_sy, uv_sizex, uv_sizey),0,0,0,0);
			// A UV x of 1.0 with width -0.5 samples the same right half backwards, flipping it
			// horizontally.
			Graphics.DrawTexture(new Rect(sx2,sy,size_x,size_y), areatex_r, new Rect(uv_sx+0.5f, uv_sy, -uv_sizex, uv_sizey),0,0,0,0);
		}
	}

	void	Update()
	{
	}
	
	void 	Main()
	{}
}
