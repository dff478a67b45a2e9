/*
 * Runs one wave event as a per-frame state machine. Update chooses the normal or fever sequence by
 * tuna_type, which SetFever switches to 1. Both sequences shake the camera while waiting, then
 * start the wave animation at half speed. They move the camera along a Hermite curve to a close-up
 * while tracking the wave's z in z_pow. Finally they switch off collision, ease the camera back,
 * report the end to StageManage or BattleManage and destroy the object. TunamiColliCheck lets
 * other code ask whether the wave has reached a given z.
 */
using UnityEngine;

public class Tunami : MonoBehaviour 
{
	public int tunami_no;
	
	private int state;
	
	private int tim;
	
	private int camtim; 
	

	

	private Vector3 cam_pos;
	private float  dTime;
	private float cam_shake;

	private int tuna_type;
	
	private int final_fever;
	
	private int nami_colli;
	
	private float z_pow;
	
	private int medal_make = 30;
	private int medal_num;
	public Transform medal;

	

	private Animation tunamiAnim;
	private Camera cam;

	private int fever_sndtim;
	
	private float cam_tim;
	
	private Vector3 cam_nextpos=new Vector3(0, 2.449516f, -9.75056f) ;
	/// <summary>
	/// Never assigned here, so it keeps 0 and the close-up tilts the camera from 19 degrees to 0.
	/// </summary>
	private float cam_nextrot;
	
	private Vector3 cam_orgpos= new Vector3(0, 6.54f, -8.7f);
	private float cam_orgrot=19;
	
	/// <summary>
	/// Update reads tuna_type every frame, so the fever path applies from the next Update; f == 1
	/// selects the final ending with the enemy tower.
	/// </summary>
	public void SetFever(int f)
	{
		tuna_type=1;
		final_fever=f;
		
	}
	
	public void Start () 
	{
		cam_shake=0.001f;
		
		state=1;
		tim=0;
		dTime=0;

		nami_colli=1;
		medal_num=0;
		
		cam_tim=0;
	
		GameObject cam_obj;
		cam_obj = GameObject.Find("Main Camera");
		
		if(cam_obj != null)
		{
			cam = cam_obj.GetComponent(typeof(Camera)) as Camera;
			if (cam != null)
			{
				// Only x and y are kept; Shake and CameraStop place the camera relative to this
				// point.
				cam_pos.x=cam.transform.position.x;
				cam_pos.y=cam.transform.position.y;
			}
		}
		Vector3 pos=transform.position;
		pos.z=transform.position.z+10;
		transform.position=pos;
		
		transform.rotation=Quaternion.AngleAxis(270,Vector3.right);
		// A large starting value keeps TunamiColliCheck from reporting hits until TunamiSetZpos
		// begins tracking in state 3.
		z_pow=100;
		
		MedalSound.Tunami1();
		
		tunamiAnim = transform.Find("tsunami_01").gameObject.GetComponent(typeof(Animation)) as Animation;
		// The animation stays stopped until TunamiMake plays it in state 2.
		tunamiAnim.Stop();
			
	}
	
	public void Update()
	{
		switch(tuna_type)
		{
			case 0:
				NormalTunami();
			break;
			
			case 1:
				FeverTunami();
			break;
		}
	}
	
	public void NormalTunami()
	{
		switch(state)
		{
			case 0:
				
				break;
			
			case 1: 
				dTime+=Time.deltaTime;
			
				if(dTime>=2.0f)
				{
					tim=0;
					dTime=0;
					state++;
				}
				Shake();
				break;
		
		
		case 2:
		
			TunamiMake();
		
			state++;
			Shake();
			break;
		
		
		case 3:
		
			TunamiSetZpos();
			Shake();
			
			CameraNextMov();
			dTime+=Time.deltaTime;
			if(dTime>=3.0f)
			{
				tim=0;
				dTime=0;
				// CameraStop resets x and y, but the following CameraNextMov call, with cam_tim
				// already clamped to 1, places the camera exactly at the close-up.
				CameraStop();
				
				
				CameraNextMov();
			
				state++;
			}
			
			break;
		
		
		case 4:
		
			dTime+=Time.deltaTime;
			if(dTime>=2.0f)
			{
				dTime=0;
				state++;
			}
			TunamiSetZpos();
		
			break;
		
		
		case 5:
			// From here the wave no longer hits anything, whatever z_pow holds.
			nami_colli=0;
			fever_sndtim=0;
			state++;
			break;
			

		case 6: 
		
			// Rewinds the shared timer so CameraOrgMov starts the return from the close-up.
			cam_tim=0;
			state++;
			break;
		
		case 7:
			CameraOrgMov();
			
			
			if(cam_tim>=1.0f)
			{
				
				StageManage.CoinShower(5);
				state++;
			}	
			break;
		
		
		case 8:
			
			StageManage.TunamiEnd(tunami_no);
			
			GameObject.Destroy(gameObject);
			break;
			
		
		}
		
	}
	
	public void FeverTunami()
	{
		switch(state)
		{
			case 0:
				
				break;
			
			case 1: 
				dTime+=Time.deltaTime;
			
				if(dTime>=3.0f)
				{
					dTime=0;
					tim=0;
					state++;
				}
			Shake();
				break;
		
		
		case 2:
		
			TunamiMake();
		
			state++;
			Shake();
			break;
		
		
		case 3:
		
			TunamiSetZpos();
			Shake();
			
			CameraNextMov();
			dTime+=Time.deltaTime;
			if(dTime>=3.0f)
			{
				tim=0;
				dTime=0;
				CameraStop();
				
				
				CameraNextMov();
			
				state++;
			}
			
			break;
		
		
		case 4:
		
			dTime+=Time.deltaTime;
			if(dTime>=2.0f)state++;
			TunamiSetZpos();
		
			break;
		
		
		
		
		case 5:
			nami_colli=0;
			fever_sndtim=0;
			// The final fever skips the plain return and goes through states 10 to 12, which add
			// the coin shower and the enemy tower.
			if(final_fever==1)	state=10;
			else
			{
				// The return starts in this same frame, so it is one frame ahead of the normal
				// path.
				cam_tim=0;
				CameraOrgMov();
			
				state++;
			}
			break;
			
		case 6:
			CameraOrgMov();
			
			
			if(cam_tim>=1.0f)
			{
				state++;
			}	
			break;
		
		case 7:
		
			BattleManage.FeverTunamiEnd();
			GameObject.Destroy(gameObject);
			break;
		
		case 10:
			cam_tim=0;
			state++;
			break;
			
		case 11:
			CameraOrgMov();
			
			
			if(cam_tim>=1.0f)
			{
				
				StageManage.CoinShower(5);
				CoinTower.MakeEnemyTower(1.0f);
				state++;
			}	
			break;
			
		case 12:
		BattleManage.FeverTunamiEnd();
		// The camera came back in state 11, so the wave ends here.
		GameObject.Destroy(gameObject);
		break;
		}
		
	}
	
	public void Shake()
	{
		if(cam!=null)
		{
			Vector3 pos=cam.transform.position;
			// Each offset is up to half the amplitude either way. The amplitude grows by 0.001 per
			// frame up to 0.2 and is never reset, so after 100 frames it is 0.101, giving offsets
			// of up to ±0.0505.
			pos.x=cam_pos.x+(Random.value-0.5f)*cam_shake;
			pos.y=cam_pos.y+(Random.value-0.5f)*cam_shake;
			cam.transform.position=pos;
			cam_shake+=0.001f;
			
			if(cam_shake>=0.2f)cam_shake=0.2f;

		}
	}
	
	public void TunamiMake()
	{
		tunamiAnim.Play();
		
		foreach ( AnimationState anim in tunamiAnim)
		{
			anim.speed=0.5f;
		}
		MedalSound.Tunami2();
	}
	
	public void CameraStop()
	{
		if(cam!=null)
		{
			Vector3 pos=cam.transform.position;
			pos.x=cam_pos.x;
			pos.y=cam_pos.y;
			cam.transform.position=pos;
		}
	}
	
	public void CameraNextMov()
	{
		// cam_tim is shared with CameraOrgMov and clamps at 1, so the move takes one second even
		// though state 3 lasts three.
		cam_tim += Time.deltaTime;
		if (cam_tim >= 1.0f) cam_tim = 1.0f;
		
		if(cam!=null)
		{
			Vector3 outTan=new Vector3(0, -1f,-0.5f);
			Vector3 inTan= new Vector3(0, 1f,0.5f);
			
			Vector3 pos=Util.SmoothHermite(cam_orgpos ,outTan, cam_nextpos, inTan, cam_tim);
			
			cam.transform.position=pos;
			
			float rot=Mathf.Lerp(cam_orgrot, cam_nextrot, cam_tim);
			
			Vector3 angles=cam.transform.eulerAngles;
			angles.x=rot;
			cam.transform.eulerAngles=angles;
		}
		
	}
	
	public void CameraOrgMov()
	{
		cam_tim += Time.deltaTime;
		if (cam_tim >= 1.0f) cam_tim = 1.0f;
		
		if(cam!=null)
		{
			Vector3 outTan=new Vector3(0, -1f,0.5f);
			Vector3 inTan= new Vector3(0, 1f,-0.5f);
			
			Vector3 pos=Util.SmoothHermite(cam_nextpos ,outTan, cam_orgpos, inTan, cam_tim);
			
			// Snaps to the exact start pose at the end so curve rounding leaves no offset.
			if(cam_tim>=1.0f)pos=cam_orgpos;
			
			cam.transform.position=pos;
			
			float rot=Mathf.Lerp(cam_nextrot, cam_orgrot, cam_tim);
			
			Vector3 angles=cam.transform.eulerAngles;
			angles.x=rot;
			cam.transform.eulerAngles=angles;
		}
		
	}
	
	public void TunamiSetZpos()
	{
		Transform tunami2;
		tunami2=transform.Find("tsunami_01/tunami2");
		
		// The child is looked up on every call; the hit line sits 15 units in front of its z.
		z_pow=tunami2.transform.position.z-15;
	}
	
	/// <summary>
	/// Returns 0 for no hit, 1 for a normal wave and 2 for a fever wave, but only while nami_colli
	/// is set, which lasts until state 5.
	/// </summary>
	public int TunamiColliCheck(float z)
	{
		if(nami_colli!=0 && z_pow<=z)
		{
			if(tuna_type==1) return 2;
			
			return 1;
		}
		
		return 0;
		
	}
}
