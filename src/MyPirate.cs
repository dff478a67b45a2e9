/*
 * Drives one spawned crew member through attack, knockdown and removal. PeopleManage creates it,
 * then calls SetType to assign a type and slot number; the type sets attack power. When the first
 * animation nearly ends, Update applies damage through BattleManage, plays a random knockdown
 * clip, and then reports the slot free via PeopleManage.Dead and destroys the object. Start adds a
 * tiny trigger sphere and a kinematic rigidbody so trigger callbacks fire; touching an object
 * tagged "suimen" spawns a splash effect.
 */
using UnityEngine;

public class MyPirate : MonoBehaviour{
	public	GameObject	peopleobj;
	public	Rigidbody	_rigidbody;
	public	Animator	_animator;
		
	private	float	sx;
	private	float	sy;
	private int 	size_x = 16;
	private int 	size_y = 16;
	private int 	irregular;
	private int 	people_type;
	private int 	no;
	private int 	atk;
	
	public	float 	vec_x;
	public	float 	vec_y;
	public	int 	state;
	public 	int 	substate;
	public 	int 	anmtim;
	public 	int 	tim;
	
	private	int 	put_flg;
	private int 	eff_flg;
	private int 	yusya_flash_flg;
	
	static int knanimno = -1;
	private	string[]	kndownanim={"knockdown01","knockdown02","knockdown03","knockdown04"};
	private bool is_jumped = false;
	private bool is_fall_sea = false;

	public virtual void Start(){
		// for physicsengine collision
		SphereCollider col = gameObject.AddComponent<SphereCollider>();
		Vector3 center = col.center;
		center.y = 0.01f;
		col.center = center;
		col.radius = 0.01f;
		col.isTrigger = true;
		
		// for getting animation information
		_rigidbody = gameObject.AddComponent<Rigidbody>();
		_rigidbody.isKinematic = true;
		_rigidbody.useGravity = false;
	
		_animator = gameObject.GetComponent<Animator>();
		
		is_jumped = false;
		is_fall_sea = false;

		state = 0;
	}
	
	public virtual void Update(){

		// for animation pausing
		if(BattleManage.CheckDead() != 0){
			// Nothing in this class restores the animator speed after it is set to 0 here.
			_animator.speed = 0;		// pause
		}


	    AnimatorStateInfo animeResult = _animator.GetCurrentAnimatorStateInfo(0);		// num=1にするとnormalizedTimeが使えない！

		switch( state ){
			case 0:
				// normalizedTime counts completed plays in whole units, so 0.99 is just before the
				// first play ends. The 0.6 branch plays the jump sound once, guarded by is_jumped.
				if( animeResult.normalizedTime >= 0.99f ){
					Attack();
					KnockDownAnim();
					state++;
				}else if( animeResult.normalizedTime >= 0.6f ){
					if( !is_jumped ){
						MedalSound.KaizokuJumpSe();
						is_jumped = true;
					}
				}
				break;
			case	1:
				// Watches the knockdown clip: at 0.9 the fall sound plays once, at 1.0 the slot is
				// freed and state 11 destroys the object on the next Update.
				if( animeResult.normalizedTime >= 1.0f ){
					PeopleManage.Dead( no );
					state=11;
				}else if( animeResult.normalizedTime >= 0.9f ){
					if( !is_fall_sea ){
						MedalSound.KaizokuFallSe();
						is_fall_sea = true;
					}
				}
				break;
			case	11:
				Destroy( this.gameObject );
				break;
				
		}
		
	}
	
	public virtual void FixedUpdate()
	{
		_rigidbody.WakeUp();
	}

	public virtual void Attack()
	{
		EffectMain.AtkEffect( this.transform.position );
		
		// 敵のダメージを取得、ＳＥの再生
		int chk	=	BattleManage.CheckEnemyDamage(atk);
		BattleManage.Damage( atk );
		if(chk == 3){
			MedalSound.AttackEnd();
		}else if(chk >= 1){
			MedalSound.AttackCritical();
		}else{
			switch(people_type){
			case	1:	//pike	
				MedalSound.SoldierAttackSe();
				break;
			case	2:	//sword	
				MedalSound.KnightAttackSe();
				break;
			case	3:	//rod	
				MedalSound.BishopAttackSe();
				break;
			}
		}
		
		eff_flg=1;
	}
	
// 船変わったら倒すように
	public virtual void FourceDelete(){
		// Frees the PeopleManage slot immediately; the GameObject itself is destroyed on the next
		// Update through state 11.
		PeopleManage.Dead( no );
		state=11;
	}

	public virtual void SetType( int t, int n){
		people_type = t;
		no = n;
		switch(people_type){
			case 1:	//pike
				atk = 1;
				break;
			case 2:	//sword
				atk = 2;
				break;
			case 3:	//rod
				atk = 4;
				break;
			case 4:	//capt
				atk = 999999;
				break;
		}
	}
	
	public virtual void	KnockDownAnim()
	{
		int anim_no = 0;
		// Picks a random index different from the last knockdown any instance played, since
		// knanimno is static. With 4 clips, Random.value 0.6 gives index 2. The clamp covers
		// Random.value returning exactly 1.
		while (true) {
			anim_no = (int)(Random.value * kndownanim.Length);
			if (anim_no >= kndownanim.Length) anim_no = kndownanim.Length - 1;
			if (anim_no != MyPirate.knanimno)
				break;
		}
		MyPirate.knanimno = anim_no;
		_animator.Play( kndownanim[anim_no] );
	}


	public virtual int	GetPeopleType()
	{
		return(people_type);
	}

	// sub block
	public virtual float	GetXPos()
	{
		return(sx);
	}
	
	public virtual float	GetYPos()
	{
		return(sy);
	}

	public virtual void	SetXPos(float x)
	{
		sx=x;
	}
	
	public virtual void	SetYPos(float y)
	{
		sy=y;
	}
	
	public virtual int	CheckDead()
	{
		// Reports 1 only when state is 10; PeopleManage treats such slots as empty.
		if( state==10 )
			return(1);
		return(0);
	}

	public virtual void	OnTriggerEnter(Collider other){
		// 改修する事も出来ますが、SetTrigger周りを改修する工数が掛かりすぎです
		if( other.gameObject.tag == "suimen" ){
			Vector3 other_pos = other.transform.position;
			Vector3 my_pos = this.transform.position;

			// The splash is placed 6 units above the surface object and one unit closer on z.
			my_pos.y = other_pos.y + 6.0f;	// とりあえずsuimenが6f高いので補正（ハードコーディングなので汚い）
			my_pos.z--;				// postmaxが原因で隠れてしまうので手前に（ハードコーディングなので汚い）
			EffectMain.SplashEffect(my_pos);
			
		}
	
	}
	
	
	// for phisicsengine collision
	public virtual void	OnCollisionEnter(Collision collision){
	}

}
