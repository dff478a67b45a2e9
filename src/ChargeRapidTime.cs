using UnityEngine;


[System.Serializable]
public class ChargeRapidTime : MonoBehaviour
{
	float sec=1.0f;

	// Update is called once per frame
	public virtual  void  Update (){
		
		//時間減算
		sec -=Time.deltaTime;
		// Fires once, about 1 second after spawning. The object is destroyed in the same frame, so
		// AddRapidFireSec is called only once.
		if(sec <= 0){
	
			//連射タイム削除
			GameObject.Destroy(gameObject);
			
			//actionフェーズに最速で行くように出来る！
			ShootMedal.AddRapidFireSec();
		
		}
	
	}
	
	public virtual  void  Main (){
	}
}
