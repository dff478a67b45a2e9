/*
 * Moves a prize along a SideMoveTarget path until shots use up its life, then hands it to physics.
 * While moving, the prize is kinematic and a trigger. Each OnTriggerEnter costs one life and
 * knocks it back, and when life reaches zero, FixedUpdate calls MoveEnd and flings it. When the
 * vacuum is on, prizes with x above -3 also switch to physics and are pulled toward vcm_tgt.
 */
using UnityEngine;
using System;

[Serializable]
[RequireComponent(typeof(SideMoveTarget))]
public class PrizeMover : MonoBehaviour
{
	public int life;
	float d = 0.1f;
	SideMoveTarget move_side;
	Vector3 pos;
	float pos_z;
	bool vacum_snd_flag;
	Vector3 vcm_tgt = new Vector3 ( 0, 6, -6 );
	
	float angVel = 90;
	float angVel2;
	Vector3 axis;
	
	public virtual void Awake()
	{
		useGUILayout = false;
		pos = transform.position;
		pos_z = transform.position.z;
		move_side = (SideMoveTarget) GetComponent(typeof(SideMoveTarget));
		// Hammer level lowers starting life, but never below 1: life 3 with damage 2 gives 1, and
		// with damage 3 also gives 1.
		life -= PrizeManage.GetLifeDamage();
		if ( life < 1 ) life = 1;
	}
	
	public virtual void MoveStart ()
	{
		Collider col = (Collider) this.gameObject.GetComponent(typeof(Collider));
		Rigidbody rb = (Rigidbody) this.gameObject.GetComponent(typeof(Rigidbody));
		// While it moves, the prize is kinematic and a trigger, driven by SideMoveTarget rather than physics.
		col.isTrigger = true;
		rb.isKinematic = true;

		move_side.MoveStart();

		Matrix4x4 mat = Matrix4x4.TRS( transform.position, transform.rotation, new Vector3 ( 1, 0.1f, 1 ) );
		// Spin axis taken from row 1 of a transform matrix scaled 0.1 in y, used by FixedUpdate.
		axis = new Vector3 ( mat[1, 0], mat[1, 1], mat[1, 2] );
	}
	
	public virtual void MoveEnd ()
	{
		Collider col = (Collider) this.gameObject.GetComponent(typeof(Collider));
		Rigidbody rb = (Rigidbody) this.gameObject.GetComponent(typeof(Rigidbody));
		rb.isKinematic = false;
		rb.freezeRotation = false;
		col.isTrigger = false;
	}
	
	public virtual void FixedUpdate ()
	{
		Rigidbody rb = (Rigidbody) this.gameObject.GetComponent(typeof(Rigidbody));
		if ( VacumBtn.CheckOn() != 0 ) {
			if ( transform.position.x > -3 ) {
				// The flag makes the item count and the vacuum sound happen once per prize.
				if ( ! vacum_snd_flag ) {
					GetMedal.ItemCreateCount();
					vacum_snd_flag = true;
					MedalSound.VacumAb();
				}
				MoveEnd();
				// Target at or ahead in z: push down. Otherwise pull toward vcm_tgt with force 30.
				if ( Vector3.Dot( vcm_tgt - transform.position, Vector3.forward ) >= 0 )
					rb.AddForce( new Vector3 ( 0, -100, 0 ) );
				else {
					Vector3 v = vcm_tgt - transform.position;
					v.Normalize();
					rb.AddForce( v * 30 );
				}
			}
		}
		
		// From here on, only prizes still on the path are driven; physics now moves the rest.
		if ( ! rb.isKinematic ) return;
				
		if (CheckDead()) {
			MedalSound.PrizeHitFall();
			MoveEnd();
			rb.AddForce( ( Vector3.forward + new Vector3 ( 0, 0.25f, 0 ) ) * 500 );
			rb.AddTorque( Vector3.right * -50 );
			GetMedal.ItemCreateCount();
			return;
		}

		move_side.MoveSide();
		// Eases 10% of the way toward the SideMoveTarget position each step.
		pos += ( move_side.GetPosition() - pos ) * d;
		rb.MovePosition ( pos );
		// The hit spin of 3000 decays by 15% per step: 3000, then 2550, then 2167.5, on top of the
		// steady 90.
		angVel2 *= 0.85f;
		Quaternion q = Quaternion.AngleAxis( ( angVel + angVel2 ) * Time.deltaTime, axis );
		rb.MoveRotation( rb.rotation * q );
	}
	
	public virtual void OnTriggerEnter ( Collider other )
	{
		Rigidbody rb = (Rigidbody) this.gameObject.GetComponent(typeof(Rigidbody));
		if ( ! rb.isKinematic ) return;
		// Retagging the hitting object to "Finish" means it can damage only one prize, once.
		if ( other.gameObject.tag == "Finish" ) return;
		other.gameObject.tag = "Finish";
		AddDamage();
		// The hit effect shows the life remaining after the hit.
		if ( life >= 3 ) EffectMain.HitShotEffect1( other.transform.position );
		else if ( life >= 2 ) EffectMain.HitShotEffect2( other.transform.position );
		else if ( life >= 1 ) EffectMain.HitShotEffect3( other.transform.position );
		else EffectMain.HitWallEffect( other.transform.position );
		// Knocks the prize 1 unit back in z from its start; the easing in FixedUpdate draws it
		// back.
		pos.z = pos_z + 1;
		angVel2 = 3000;
	}
	
	public virtual void AddDamage ()
	{
		life --;
		if ( ! CheckDead() ) MedalSound.CoinPrizeHit();
	}
	
	public virtual bool CheckDead ()
	{
		return ( life <= 0 ) ? true : false;
	}
}
