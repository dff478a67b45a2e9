/*
 * Adds a prize to PrizeManage when it is picked up or lost, and reacts when that raises its effect
 * level. GetItem ignores kinematic bodies and gives one experience point with each pickup.
 * LostItem counts the prize only while PrizeManage.GetSideOK is positive, and otherwise shows
 * popup 2.
 */
using UnityEngine;

[System.Serializable] public class Prize_Counter : MonoBehaviour
{
	//変数
	public int type;
	public int val;
	
	//------------------------
	// 開始前処理
	//------------------------
	public virtual void Awake(){
		//useGUILayoutを無効化
		useGUILayout = false;
	}
	
	//------------------------
	// 線O地点を通過した際に発生
	//------------------------
	public virtual void LostItem(){
	
		//サイドエフェクト初期化用をカウント
		if(PrizeManage.GetSideOK() > 0){
			AddPrize();
		}else{
			PopUpManage2.CreatePopUp(2);
		}
	}
	
	//-----------------------
	// アイテム獲得時に発生
	//-----------------------
	public virtual void GetItem(){
		bool kinematic = true;	//重力制御無効化用のBOOL値
		
		Rigidbody prz = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
		if(prz.isKinematic == kinematic){
			return;
		}
		
		//拾えるなら
		if(PrizeGetter.CheckGet(transform.position.z)){
			AddPrize();				
			Exp.ExpCount(1);	//経験値を取得
		}		
	}
	
	//-----------------------
	// アイテム数カウント
	//-----------------------
	public virtual void AddPrize(){
		int oldNum = PrizeManage.CheckPrizeEffectNum(type);
		
		//カウント
		PrizeManage.AddPrize(type, val);	//景品数アップ
		
		int newNum = PrizeManage.CheckPrizeEffectNum(type);
		
		// Only when CheckPrizeEffectNum rises across this add does the window open on this type
		// and the level-up sound play.
		if(newNum > oldNum){
			//サイドエフェクト発動
			PrizeCollectWindow.Show();			
			PrizeCollectWindow.SetFocus(type);
			PrizeCollectWindow.SetBonusText(type);
			PopUpManage2.CreatePopUp(8);
			
			MedalSound.LevelUp();
		}
	}
}
