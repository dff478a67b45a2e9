/*
 * Draws a 320×64 region of the shared texture, centred on screen and 40 × ResolutionHeight pixels
 * higher. It is drawn only while ProjManage.CheckMainGameInput returns nonzero, and the mesh
 * renderer is turned off whenever that returns 0.
 */
using UnityEngine;

public class TapHere : MonoBehaviour
{
	/// <summary>
	/// Given in pixels from the top-left of the texture. Start converts it with Util.ConvLT2LB.
	/// </summary>
	private Rect uv = new Rect(3 * 64, 7 * 64, 320, 64);
	private Rect pos = new Rect(320, 240, 320, 64);
	Texture tex;
	private MeshRenderer	mesh_renderer;
	Material	mat;

	public void Start()
	{
	    mat = CommonObject.GetMaterial();
	    tex = CommonObject.GetTexture();
	    uv = Util.ConvLT2LB(uv, tex);

		// At a ResolutionHeight of 1, the drawn size is halved.
		if(DeviceInfo.ResolutionHeight == 1){
			pos.width = pos.width * 0.5f;
		    	pos.height = pos.height * 0.5f;
		}
	    pos.x = Screen.width * 0.5f - pos.width * 0.5f;
	    pos.y = Screen.height * 0.5f - pos.height * 0.5f;
	    pos.y = pos.y - 40 *DeviceInfo.ResolutionHeight;



	    mesh_renderer = (MeshRenderer) gameObject.GetComponent(typeof(MeshRenderer));

	    transform.rotation = CommonObject.GetCamera().transform.rotation;;
	}

	public void  OnGUI()
	{
		GUI.depth = 9;

	        // Drawing happens only in the Repaint event, so it is issued once per frame.
	        if (Event.current.type == EventType.Repaint && ProjManage.CheckMainGameInput() != 0)
	        {
			mesh_renderer.enabled = true;
	    	    	Graphics.DrawTexture(pos, tex, uv, 0,0,0,0, mat);

		}

		if(ProjManage.CheckMainGameInput() == 0) {
			mesh_renderer.enabled = false;
		}


	}
}
