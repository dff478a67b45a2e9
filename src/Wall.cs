/*
 * Raises two floor pieces for a timed period and lowers them again afterwards. Start records their
 * placed positions as the raised targets, drops the pieces 12 units and deactivates the object.
 * The static SetWall needs Start to have stored my_obj; it reactivates the object and adds time.
 * FixedUpdate counts the shared timer down, eases both pieces toward their targets and hides the
 * object once the first piece is nearly back down.
 */
using UnityEngine;

[System.Serializable] public class Wall : MonoBehaviour
{	
	[System.NonSerialized] public static bool wall_flag = false;
	[System.NonSerialized] public static float wait_int = 11;
	[System.NonSerialized] public static float wait_sec = 0;
	
	//変数
	Vector3 def_pos1 = new Vector3();
	Vector3 def_pos2 = new Vector3();
	Vector3 target1 = new Vector3();
	Vector3 target2 = new Vector3();
	float move_max = 0.8f;
	
	public Transform wall1;
	public Transform wall2;
	
	[System.NonSerialized] public static GameObject my_obj;
	
	//-------------------------
	// 開始前処理
	//-------------------------
	public virtual void Start(){
		target1 = wall1.transform.position;
		target2 = wall2.transform.position;
		
		def_pos1 = target1;
		def_pos2 = target2;
		def_pos1.y -= 12;
		def_pos2.y -= 12;
		wall1.transform.position = def_pos1;
		wall2.transform.position = def_pos2;
		
		my_obj = this.gameObject;
		this.gameObject.SetActiveRecursively(false);
	}
	
	//--------------------
	// 床を出現させる
	//--------------------
	public static void SetWall(){
		MedalSound.PowerOfTheEarth();
		PopUpManage2.CreatePopUp(5);
		
		wall_flag = true;
		// Time stacks when SetWall is called again; with GetWallTime of 2 this adds 11 * 2 + 5 =
		// 27 seconds.
		wait_sec += wait_int * PrizeManage.GetWallTime() + 5;
		
		my_obj.SetActiveRecursively(true);		
	}
	
	//--------------------
	// 更新処理
	//--------------------
	public virtual void Update ()
	{		
		
	}

	public virtual void FixedUpdate() {
		//ウェイトタイマー
		wait_sec -= Time.deltaTime;
		if(wait_sec <= 0){
			wall_flag = false;
			wait_sec = 0;
		}
		
		float dif = 0;
		if(wall_flag){			
			//床1(上がってくる)
			dif = (target1.y - wall1.transform.position.y) * 0.05f;
			if(dif > move_max){ dif = move_max; }
			float y1 = wall1.transform.position.y + dif;
			Vector3 pos = wall1.transform.position;
			pos.y = y1;			
			wall1.transform.position = pos;
					
			//床2(上がってくる)
			dif = (target2.y - wall2.transform.position.y) * 0.05f;
			if(dif > move_max){ dif = move_max; }
			float y2 = wall2.transform.position.y + dif;
			Vector3 pos2 = wall2.transform.position;
			pos2.y = y2;			
			wall2.transform.position = pos2;		
			
		}else{
			//床1(下がってくる)
			dif = (def_pos1.y - wall1.transform.position.y) * 0.05f;
			// When lowering, dif is negative, so the cap never applies and the descent is limited
			// only by the 5 percent factor.
			if(dif > move_max){ dif = move_max; }
			float y1 = wall1.transform.position.y + dif;
			Vector3 pos = wall1.transform.position;
			pos.y = y1;			
			wall1.transform.position = pos;
			
			//床2(下がってくる)
			dif = (def_pos2.y - wall2.transform.position.y) * 0.05f;
			if(dif > move_max){ dif = move_max; }
			float y2 = wall2.transform.position.y + dif;
			Vector3 pos2 = wall2.transform.position;
			pos2.y = y2;			
			wall2.transform.position = pos2;
			
			//ほぼ完全に降りたら床を消す
			if(Mathf.Abs(def_pos1.y - wall1.transform.position.y) < 0.1f){
				this.gameObject.SetActiveRecursively(false);
			}
		}
	}
}
