/*
 * Shows a "x" count label beside one prize slot in the collection view and handles clicks on it.
 * LateUpdate projects the object through the prize camera, checks for a click, and places the
 * selection cursor; OnGUI draws the count from PrizeManage.GetPrize at that spot. A click selects
 * this type and value's sell text and enables the sell button only when one is held.
 */
using UnityEngine;
using System;

[Serializable]
public class PrizeNumText : MonoBehaviour
{
	Camera cam;
	public int type;
	public int value;
	Texture tex;
	MeshRenderer mesh_renderer;
	Rect src_frame = new Rect ( 640, 544, 32, 64 );
	Rect rect;
	Vector3 pos;
	public GUIStyle gui_style;
	
	public virtual void Start()
	{
		cam = PrizeCollectWindow.GetPrizeCam();
		tex = CommonObject.GetTexture();
		src_frame = Util.ConvLT2LB( src_frame, tex );
		gui_style.normal.textColor = Color.white;
		gui_style.hover.textColor = Color.white;
		gui_style.active.textColor = Color.white;
		gui_style.focused.textColor = Color.white;
		gui_style.font = CommonObject.GetFont();
		mesh_renderer = (MeshRenderer) gameObject.GetComponentInChildren(typeof(MeshRenderer));
	}
	
	public virtual void OnGUI()
	{
		GUI.depth = 4;
		if ( Event.current.type == EventType.Repaint ) {
			// Shifts the label 10% of the screen width right of the object; LateUpdate recomputes
			// pos each frame.
			pos.x += 0.1f;
			// Outside the view the label is skipped and the mesh is hidden.
			if ( pos.x <= 0 || pos.y <= -0.1f || pos.y >= 1 ) mesh_renderer.enabled = false;
			else {
				mesh_renderer.enabled = true;
				// Viewport y counts from the bottom, so it is flipped for GUI.
				rect = new Rect ( pos.x * Screen.width, ( 1 - pos.y ) * Screen.height, Screen.width, Screen.height );
				GUI.Label( rect, "x" + PrizeManage.GetPrize( type, value ), gui_style );
			}
		}
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void LateUpdate()
	{
		pos = cam.WorldToViewportPoint( transform.position );
		// Left of the view: no click handling or cursor this frame.
		if ( pos.x < 0 ) return;
		float s = 0.08f;
		// Hit box centred on the object, 16% of the screen wide and high, in bottom-up pixels like
		// Input.mousePosition.
		rect = new Rect ( ( pos.x - s ) * Screen.width, ( pos.y - s ) * Screen.height, s * 2 * Screen.width, s * 2 * Screen.height );
		
		Vector3 p = Input.mousePosition;
		bool in_area = true;
		if ( PrizeCollectWindow.CheckShowTextWindow() ) in_area = PrizeCollectWindow.CheckSelectArea( Screen.height - p.y );
		if ( ButtonClick.CheckClick() ) {
			if ( in_area && ! ( p.x < rect.x ) && ! ( p.x > rect.x + rect.width ) && ! ( p.y < rect.y ) && ! ( p.y > rect.y + rect.height ) ) {
				PrizeCollectWindow.SetSellText( type, value );
				if ( PrizeManage.GetPrize( type, value ) > 0 ) PrizeSellButton.SetFlag( true );
				else PrizeSellButton.SetFlag( false );
			}
		}

		// Cursor at 80% across and 90% up the hit box, only while this item is the sell selection.
		if ( value == PrizeCollectWindow.GetSellTextValue() && type == PrizeCollectWindow.GetSellTextType() ) PrizeCollectWindow.SetSelectCursorPos( rect.x + rect.width * 0.8f, rect.y + rect.height * 0.9f );
	}
}
