/*
 * Pushes each rigidbody staying in this trigger along world x by force_x every physics step;
 * colliders without a Rigidbody are ignored.
 */
using UnityEngine;

[System.Serializable] public class QuickSand : MonoBehaviour 
{
	//変数
	public float force_x;
	
	//-----------------------
	// 接触判定中に発生
	//-----------------------
	public virtual void OnTriggerStay(Collider other){
		Rigidbody rb = (Rigidbody)other.gameObject.GetComponent(typeof(Rigidbody));
		if(rb != null){
			rb.AddForce(force_x, 0, 0);
		}
	}
}
