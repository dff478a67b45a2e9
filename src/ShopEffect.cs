/*
 * Keeps a particle emitter 15 units in front of the camera, over the store button. It emits only
 * while payment is possible, main game input is active and the total score is below 10.
 */
using UnityEngine;

[System.Serializable] public class ShopEffect : MonoBehaviour 
{
	public StoreBtn store_btn;
	public ParticleEmitter _particleEmitter;
	
	//---------------------
	// 開始前処理
	//---------------------
	public virtual void Start () {
		_particleEmitter = (ParticleEmitter)gameObject.GetComponent(typeof(ParticleEmitter));	
		
		//非アクティブ
		_particleEmitter.emit = false;
	}
	
	//--------------------
	// 毎フレーム処理
	//--------------------
	public virtual void Update () {
		
		//購入可能か
		if(ProjManage.canmakePayment == 0){ return; }
		
		//位置調整
		Ray ray = Camera.main.ScreenPointToRay(store_btn.GetBtnCenter());
		// Placing the emitter on the ray through the button center keeps the particles lined up
		// with the button on screen.
		transform.position = ray.origin + ray.direction * 15;
		
		//表示チェック
		if(ProjManage.CheckMainGameInput() == 0){
			Emit(false);
		}else
		//メダルが少ない場合はアクティブ
		if(Score.GetTotalScore() < 10){
			Emit(true);
		}else{
			Emit(false);
		}		
	}
	
	//-------------------------
	// 表示フラグ設定
	//-------------------------
	public virtual void Emit(bool flg) {
		_particleEmitter.emit = flg;
	}
}
