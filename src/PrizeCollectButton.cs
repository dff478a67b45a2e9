/*
 * Draws a prize-type badge over a world object and lets a click on it select that type's bonus
 * text. Each LateUpdate projects target through cam into GUI coordinates and stores the result in
 * screen, which OnGUI then draws at: a frame plus one core icon per effect level from
 * PrizeManage.CheckPrizeEffectNum. Clicks go to PrizeCollectWindow.SetBonusText and turn the sell
 * button off.
 */
using UnityEngine;
using System;

[Serializable]
public class PrizeCollectButton : MonoBehaviour
{
	public Transform target;
	public int type;
	public Camera cam;
	Texture tex;
	/// <summary>
	/// Texture source rects, converted by Util.ConvLT2LB in Start, and the on-screen rect that
	/// LateUpdate moves each frame.
	/// </summary>
	Rect src_frame = new Rect ( 263, 119, 192, 96 );
	Rect src_core = new Rect ( 832, 544, 64, 64 );
	Rect screen = new Rect ( 320, 208, 192, 96 );
	Material mat;

	public virtual void Start ()
	{
		mat = CommonObject.GetMaterial();
		tex = CommonObject.GetTexture();
		src_frame = Util.ConvLT2LB( src_frame, tex );
		src_core = Util.ConvLT2LB( src_core, tex );
		// When DeviceInfo.ResolutionWidth is 1, the badge is drawn at half size.
		if ( DeviceInfo.ResolutionWidth == 1 ) {
			screen.width *= 0.5f;
			screen.height *= 0.5f;
		}
	}

	public virtual void OnGUI ()
	{
		// A negative x, set when the target lies left of the camera view, skips drawing.
		if ( screen.x < 0 ) return;
		GUI.depth = 4;
		if ( Event.current.type == EventType.Repaint ) {
			Graphics.DrawTexture(screen, tex, src_frame, 0, 0, 0, 0, mat );
			int n = PrizeManage.CheckPrizeEffectNum( type );
			float h = 64;
			Rect r = screen;
			r.y += 32;
			r.width = 64;
			r.height = 64;
			if ( DeviceInfo.ResolutionWidth == 1 ) {
				r.y = screen.y + 16;
				r.width *= 0.5f;
				r.height *= 0.5f;
				h *= 0.5f;
			}
			// Icons sit h apart: level 2 at full size draws at screen.x and screen.x + 64.
			for ( int i = 0; i < n; i ++ ) {
				r.x = screen.x + i * h;
				Graphics.DrawTexture(r, tex, src_core, 0, 0, 0, 0, mat );
			}
		}
	}

	public virtual void LateUpdate ()
	{
		Vector3 pos = cam.WorldToViewportPoint( target.transform.position );
		// Raises the badge by 14% of the view height, then converts viewport units to pixels.
		pos.y += 0.14f;
		pos.x *= cam.pixelWidth;
		pos.y *= cam.pixelHeight;
		
		screen.x = pos.x;
		// Flips y to GUI's top-down coordinates and lifts the rect by another 32 pixels.
		screen.y = cam.pixelHeight - pos.y - 32;
		
		Vector3 p = Input.mousePosition;
		p.y = Screen.height - p.y;

		bool in_area = true;
		if ( PrizeCollectWindow.CheckShowTextWindow() ) in_area = PrizeCollectWindow.CheckSelectArea( p.y );
		if ( ButtonClick.CheckClick() ) {
			// The hit area reaches 40% of the screen width left of the badge and 15% right of it,
			// but only its own height vertically.
			if ( in_area && ! ( p.x < screen.x - Screen.width * 0.4f ) && ! ( p.x > screen.x + screen.width + Screen.width * 0.15f ) && ! ( p.y < screen.y ) && ! ( p.y > screen.y + screen.height ) ) {
				PrizeCollectWindow.SetBonusText( type );
				PrizeSellButton.SetFlag( false );
			}
		}

		// Only the selected badge sets the cursor; PrizeCollectWindow.Update hides it first each
		// frame.
		if ( PrizeCollectWindow.GetBonusTextType() == type ) PrizeCollectWindow.SetSelectCursorPos( pos.x + screen.width, pos.y );
	}

}
