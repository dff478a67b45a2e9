/*
 * Manages a fixed pool of active MyPirate slots (people_putmax) and a queue of pending spawn types
 * (wait_people, -1 for empty). Regist queues a type: the captain always goes in index 0, others in
 * the first free index from 1. FixedUpdate spawns at most one queued entry every 10 steps through
 * Make, which fills the first empty slot under the attack locator. MyPirate reports its death
 * through Dead, which clears the slot. Static wrappers all act on the single instance myObj set in
 * Awake. When save data exists, Start refills the queue and slots from FileManager.
 */
using UnityEngine;

public class PeopleManage : MonoBehaviour {
	public	GameObject[]	people_prefab;
	private GameObject		attack_locator;

	static public PeopleManage myObj;
		
	// captain enemigo
	private	GameObject		mainShip;
	private GameObject		captain_locator;
	
	// なみきわ
	private GameObject		namikiwa_locator;

	static public int people_putmax = 10;
	private int people_num = 0;
	private MyPirate[] PeopleList;

	public virtual void	Awake () {
		myObj = gameObject.GetComponent<PeopleManage>();
	}

	static public int wait_people_max = 150;
	private int wait_num = 0;
	private int[] wait_people;

	public virtual void	Start () {
		attack_locator = GameObject.Find("Attack_locator");
		mainShip = GameObject.Find("BattleAll/self_ship_locater/ship00_model");
		captain_locator = GameObject.Find("BattleAll/self_ship_locater/ship00_model/Captein_locater");
		namikiwa_locator = GameObject.Find("BattleAll/self_ship_locater/nami_kiwa");
				
		PeopleList = new MyPirate[people_putmax];
		wait_people = new int[wait_people_max];
		
		for (int i = 0; i < people_putmax; i++) {
			PeopleList[i] = null;
		}
		
		for (int i2 = 0; i2 < wait_people_max; i2++) {
			wait_people[i2] = -1;
		}

		// セーブデータがあったら、それを読み込み。なければ初期化。
		if (StateSystem.save_flg == 0) {
			people_num = 0;
			wait_num = 0;
		}
		else {
			// 初期ユースキルデータ
			for (int j = 0; j < GetWaitNumMax(); j++) {
				wait_people[j] = FileManager.GetWaitPoeple(j);
			}

			// データロード
			for (int i3 = 0; i3 < people_putmax; i3++) {
				if (FileManager.GetPoeple(i3) != -1) {
					MyPirate mypirate = Make(FileManager.GetPoeple(i3));
					mypirate.SetXPos( FileManager.GetPeopleXPos(i3) );
					mypirate.SetYPos( FileManager.GetPoepleYPos(i3) );
					mypirate.vec_x = FileManager.GetPoepleXVec(i3);
					mypirate.vec_y = FileManager.GetPoepleYVec(i3);
					mypirate.state = FileManager.GetPoepleState(i3);
					mypirate.substate = FileManager.GetPoepleSubState(i3);
					mypirate.anmtim = FileManager.GetPoepleAnmtim(i3);
					mypirate.tim = FileManager.GetPoepleTim(i3);
				}
			}
		}

		// for priority
		go_tim = 0;
		
	}

	private int go_tim =0;
	public virtual void	FixedUpdate () {
		go_tim ++;
		// Spawns once per 10 fixed steps, which is 0.2 s at a 0.02 s fixed step.
		if (go_tim >= 10) {
			go_tim = 0;
			
		// 復帰連結込みで再生
		for(int i=0; i < wait_people_max; i++){
			// Only the first queued entry is tried. If every slot is full, Make returns null and
			// the entry stays, holding back later ones until a slot frees. A queued captain at
			// index 0 is therefore always tried first.
			if (wait_people[i] != -1) {
				if(Make(wait_people[i])!=null) wait_people[i]=-1;
				break;
			}
		}
		}
	}

	public virtual MyPirate Make (int t){
		for (int i = 0; i < people_putmax; i++) {
			if( PeopleList[i] == null ) {
				Vector3 pos = new Vector3(0, 0, 0);
				// Prefab index is t-1, so types start at 1 and t must not exceed
				// people_prefab.Length.
				GameObject people_obj = (GameObject)Instantiate(myObj.people_prefab[t-1], pos, Quaternion.identity);	// Rot is identity to warp.
				PeopleList[i] = people_obj.AddComponent<MyPirate>();
				// Each spawn is parented to the attack locator and zeroed locally, starting at the
				// locator while keeping the prefab's scale.
				PeopleList[i].transform.parent = myObj.attack_locator.transform;
				PeopleList[i].transform.localPosition = new Vector3(0, 0, 0);
				PeopleList[i].transform.localScale=myObj.people_prefab[t-1].transform.localScale;
				
				PeopleList[i].SetType( t, i );
				// A spawned captain hides the captain model on the ship; RecoverCap shows it
				// again.
				if( t == 4 )
					captain_locator.SetActive(false);
				
				return( PeopleList[i] );
			}
		}
		return( null );
	}
	
	// キップの生成要求
	public virtual void	Regist(int t){
		// No spawn requests are queued during fever time.
		if(BattleManage.ChkFeverTime()!=0)	return;
		if( t == 4 ){		// Captain
			// A captain request overwrites index 0 even if another captain is already queued
			// there.
			wait_people[0] = t;
			return;
		}
		// If indexes 1 through wait_people_max-1 are all taken, the request is dropped.
		for (int i = 1; i < wait_people_max; i++) {
			if (wait_people[i] == -1) {
				wait_people[i] = t;		//仮の登録　実際は消えてからから
				break;
			}
		}
	}
	
	static public void Reg(int t){
		myObj.Regist( t );
	}
	
	static public void RecoverCap(){
		myObj.captain_locator.SetActive(true);
	}
	
	static public void	MainShipVisible(bool flg){
		myObj.mainShip.SetActive( flg );
		myObj.namikiwa_locator.SetActive( flg );
	}
	
	public virtual void DeadPeople (int n){
		if( PeopleList[n] != null )	PeopleList[n] = null;
	}

	static public void Dead(int n){
		myObj.DeadPeople( n );
	}
	
	static public void	AllDelete(){
		for (int i = 0; i < people_putmax; i++){
			// FourceDelete frees each slot now and destroys the object on its next Update; the
			// whole queue is cleared as well.
			if( myObj.PeopleList[i] != null )	myObj.PeopleList[i].FourceDelete();
		}
		for(int i=0 ; i<wait_people_max ; i++ ){
			if (myObj.wait_people[i] != -1) {
				myObj.wait_people[i]=-1;
			}
		}
	}

	static public int GetWaitNum(){ return( myObj.wait_num ); }
	static public void SetWaitNum( int val ){ myObj.wait_num = val; }

	static public int GetWaitNumMax(){ return( wait_people_max - people_putmax ); }
	static public void SetWaitNumMax( int val ){ wait_people_max = val; }

	
	static public int GetWaitPeopleType( int idx ){ return( myObj.wait_people[idx] ); }
	static public void SetWaitPeopleType( int idx, int val ){ myObj.wait_people[idx] = val; }

	static public int GetPutNum(){ return( myObj.people_num ); }
	static public void SetPutNum( int val ){ myObj.people_num = val; }
	static public int	GetPutNumMax(){ return( people_putmax ); }
	
	static public MyPirate GetPeopleObject( int idx ){
		if( myObj.PeopleList[idx] == null ){
			return( null );
		}
		return( myObj.PeopleList[idx] );
	}
	
	static public int	GetPeopleType(int idx){
		if( myObj.PeopleList[idx] == null ){
			return(-1);
		}
		// Empty slots and slots whose pirate reports dead both return -1, as do the position
		// getters below.
		if( myObj.PeopleList[idx].CheckDead() == 1 ){
			return(-1);
		}
		return( myObj.PeopleList[idx].GetPeopleType() );
	}
	static public void	SetPeopleType( int val ){	 myObj.Regist( val ); }

	static public float	GetPoepleXPos(int idx){
		if( myObj.PeopleList[idx] == null ){
			return(-1);
		}
		if( myObj.PeopleList[idx].CheckDead() == 1 ){
			return(-1);
		}
		return( myObj.PeopleList[idx].GetXPos() );
	}

	static public float	GetPoepleYPos(int idx){
		if( myObj.PeopleList[idx] == null ){
			return(-1);
		}
		if( myObj.PeopleList[idx].CheckDead() == 1 ){
			return(-1);
		}
		return( myObj.PeopleList[idx].GetYPos() );
	}

}
