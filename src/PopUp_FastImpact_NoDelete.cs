/*
 * Draws one sprite centered on a fractional screen position and shakes it with a random offset
 * that shrinks every frame for one second, then leaves it still. This component never destroys its
 * object. Start converts the Inspector position and width to pixels, and OnGUI draws only when the
 * main-game input check is nonzero.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUp_FastImpact_NoDelete : MonoBehaviour
{
	public UnityEngine.Vector2 pos;
	public float scl_x;
	public UnityEngine.Rect uv;
	private UnityEngine.Rect rect;
	private UnityEngine.Texture tex;
	private UnityEngine.Vector2 vib_ofs;
	private float vib_num;
	private int state;
	private float sec;
	private UnityEngine.Material mat;

	public PopUp_FastImpact_NoDelete()
	{
		pos = new UnityEngine.Vector2(0.5f, 0.5f);
		scl_x = 0.5f;
		vib_ofs = UnityEngine.Vector2.zero;
		vib_num = 8f;
	}

	public virtual void Start()
	{
		mat = CommonObject.GetMaterial();
		tex = CommonObject.GetTexture();
		rect.x = (pos.x * (float)UnityEngine.Screen.width);
		rect.y = (pos.y * (float)UnityEngine.Screen.height);
		rect.width = ((float)UnityEngine.Screen.width * scl_x);
		// The height follows the sprite aspect from uv before Util.ConvLT2LB rewrites it below.
		rect.height = (rect.width * (uv.height / uv.width));
		// Shifts the corner so pos marks the center; with the defaults on a 1000 px wide screen,
		// the 500 px sprite starts at x 250.
		rect.x = (rect.x - (rect.width * 0.5f));
		rect.y = (rect.y - (rect.height * 0.5f));
		uv = Util.ConvLT2LB(uv, tex);
		state = 0;
		sec = 1f;
	}

	public virtual void OnGUI()
	{
		if (ProjManage.CheckMainGameInput() == 0)
			{
				return;
			};
		UnityEngine.GUI.depth = 0;
		if ((UnityEngine.Event.current.type == UnityEngine.EventType.Repaint))
			{
				UnityEngine.Rect ll = rect;
				ll.x = (ll.x + vib_ofs.x);
				ll.y = (ll.y + vib_ofs.y);
				UnityEngine.Graphics.DrawTexture(ll, tex, uv, 0, 0, 0, 0, mat);
			};
	}

	public virtual void Update()
	{
		switch (state) {
		case 0:
			vib_ofs.x = UnityEngine.Random.Range(-vib_num, vib_num);
			vib_ofs.y = UnityEngine.Random.Range(-vib_num, vib_num);
			// The shake bound decays by 20 percent per frame from its starting 8 px.
			vib_num *= 0.8f;
			sec = sec - UnityEngine.Time.deltaTime;
			if (sec <= 0)
				{
					vib_ofs = UnityEngine.Vector2.zero;
					// Update has no case for state 1, so the sprite stays at rest from here on.
					state = 1;
					sec = 1f;
				};
			break;
		}
	}
}
