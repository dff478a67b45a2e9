/*
 * Spins the object about its y axis at 360 degrees per second, one full turn each second whatever
 * the frame rate.
 */
using UnityEngine;

[System.Serializable] public class RollHashira : MonoBehaviour 
{
	//------------------------
	// 毎フレーム発生処理
	//------------------------
	public virtual void Update () 
	{
		float angleY = (transform.eulerAngles.y + 360 * Time.deltaTime);
		Vector3 pos = transform.eulerAngles;
		pos.y = angleY;
		transform.eulerAngles = pos;
	}
}
