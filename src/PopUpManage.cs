/*
 * Spawns the game's pop-up effects from prefabs assigned in the Inspector, through static methods
 * that reach the instance stored in popwin by Start. A spawn method returns early when its prefab
 * is unset; otherwise it instantiates the prefab at the origin and activates the copy. PrizeSlow
 * and the MedalBlast/Infinity pair keep one live instance, which later calls replay or end. The
 * pusher power-up effect shows one at a time, and extra requests wait in pusher_stack until Update
 * releases them.
 */
using UnityEngine;

[System.Serializable]
public class PopUpManage : MonoBehaviour {
    public MedalBonus Medal_Bonus;
    public Bonus Bonus_pop;
    public PrizeGet PrizeGet_pop;
    public LevelUp Levup_pop;
    public Regrettably Regrettably_pop;
    public MedalGet Medalget_pop;
    public PrizeSlow PrizeSlow_pop;
    public PrizeSlow PrizeSlow_obj;
    public MedalBlast MedalBlast_pop;
    public MedalBlast MedalBlast_obj;
    public BackBtn BackBtn_prefab;
    public LevelUpBonus lvup_prefab;
    public PrizeBonus PrizeBonus_prefab;
    public PusherBonus PusherBonus_prefab;
    public PrizeGift PrizeGift_prefab;
    public BonusNumber BonusMedal_prefab;
    public BonusNumber BonusExp_prefab;
	/// <summary>
	/// Set by Start, and every static method dereferences it, so none of them may run before this
	/// component's Start.
	/// </summary>
	[System.NonSerialized]
    public static PopUpManage popwin;

	/// <summary>
	/// Counts pusher power-up requests that arrived while an effect was showing; Update releases at
	/// most one per frame, and only while no effect is held.
	/// </summary>
	int pusher_stack;
	/// <summary>
	/// The pusher effect on screen, or null; Unity's overloaded null check also reads it as null
	/// once that object has been destroyed.
	/// </summary>
	PusherBonus pusherb_obj;

    // Use this for initialization
    public void Start () {
        // Looks up this same component on its own GameObject by type name, so popwin ends up
        // referring to this instance.
        popwin = (PopUpManage)gameObject.GetComponent("PopUpManage");
        PrizeSlow_obj = null;
        MedalBlast_obj = null;
		pusher_stack = 0;
		pusherb_obj = null;
    }

    // Update is called once per frame
    public void Update()
    {
		// Releases one queued request once the held effect is cleared: PusherBonus then finds
		// pusherb_obj empty and spawns instead of queuing again, and MovePusher.PowerUp is applied
		// for the released request. Example: three requests during one effect give one spawn and
		// pusher_stack 2, then one more spawn after each of the next two clears.
		if (popwin.pusherb_obj == null && pusher_stack > 0) {
			pusher_stack--;
			PopUpManage.PusherBonus();
			MovePusher.PowerUp();
		}
    }
	
    public void OnDestroy()
    {
        Medal_Bonus =null;
        Bonus_pop =null;
        PrizeGet_pop =null;
        Levup_pop =null;
        Regrettably_pop =null;
        Medalget_pop =null;
        PrizeSlow_pop =null;
        MedalBlast_pop =null;
        BackBtn_prefab =null;
        lvup_prefab =null;
        PrizeBonus_prefab =null;
        PusherBonus_prefab =null;
        PrizeGift_prefab =null;
        BonusMedal_prefab =null;
        BonusExp_prefab =null;
    }


    public PopUpManage GetInstance()
    {
        return popwin;
    }

    public static void MedalBonus(){
		if(popwin.Medal_Bonus==null)return;
    	Vector3 v = new Vector3(0,0,0);
		MedalBonus obj=null;
    	obj = (MedalBonus)Instantiate(popwin.Medal_Bonus,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
    }	
    public static void Bonus(){
		if(popwin.Bonus_pop==null)return;
    	Vector3 v = new Vector3(0,0,0);
		Bonus obj=null;
    	obj = (Bonus)Instantiate(popwin.Bonus_pop,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Spawns the same Bonus_pop prefab as Bonus.
    /// </summary>
    public static void ExpBonus(){
		if(popwin.Bonus_pop==null)return;
    	Vector3 v = new Vector3(0,0,0);
		Bonus obj=null;
    	obj = (Bonus)Instantiate(popwin.Bonus_pop,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
    }
    
    public static void PrizeGet(){
		if(popwin.PrizeGet_pop==null)return;
    	Vector3 v = new Vector3(0,0,0);
		PrizeGet obj=null;
    	obj = (PrizeGet)Instantiate(popwin.PrizeGet_pop,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
    }

    public static void LevelUp(){
		if(popwin.Levup_pop==null)return;
    	Vector3 v = new Vector3(0,0,0);
		LevelUp obj=null;
    	obj = (LevelUp)Instantiate(popwin.Levup_pop,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
    }

    public static void Regrettably(){
		if(popwin.Regrettably_pop==null)return;
    	Vector3 v = new Vector3(0,0,0);
		Regrettably obj=null;
    	obj = (Regrettably)Instantiate(popwin.Regrettably_pop,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Spawns the same Regrettably_pop prefab as Regrettably.
    /// </summary>
    public static void Falloff(){
		if(popwin.Regrettably_pop==null)return;
    	Vector3 v = new Vector3(0,0,0);
		Regrettably obj=null;
    	obj = (Regrettably)Instantiate(popwin.Regrettably_pop,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
    }
    
    
    public static void MedalGet(){
		if(popwin.Medalget_pop==null)return;
    	Vector3 v = new Vector3(0,0,0);
		MedalGet obj=null;
    	obj = (MedalGet)Instantiate(popwin.Medalget_pop,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Reuses the stored instance while it still exists, since Unity's bool conversion is false
    /// once it is destroyed, and restarts it through Play; otherwise it makes a new copy and stores
    /// it.
    /// </summary>
    public static void PrizeSlow(){
		if(popwin.PrizeSlow_pop==null)return;
		if(popwin.PrizeSlow_obj ){
			popwin.PrizeSlow_obj.Play();
		}else{
	    	Vector3 v = new Vector3(0,0,0);
			PrizeSlow obj=null;
	    	obj = (PrizeSlow)Instantiate(popwin.PrizeSlow_pop,v, Quaternion.identity);
	    	obj.gameObject.SetActive(true);
			popwin.PrizeSlow_obj = obj;
	    }
    }
	/// <summary>
	/// Advances the live instance's state by one; during its 30-frame hold this starts the
	/// shrink-out at once.
	/// </summary>
	public static void PrizeSlowEnd(){
		if(popwin.PrizeSlow_obj )popwin.PrizeSlow_obj.End();
	}
	/// <summary>
	/// PrizeSlow calls this just before destroying itself, so the next PrizeSlow call builds a new
	/// instance.
	/// </summary>
	public static void PrizeSlowDel(){ popwin.PrizeSlow_obj = null; }
    
    /// <summary>
    /// MedalBlast and Infinity share both the prefab and MedalBlast_obj, so either one replays an
    /// instance the other created.
    /// </summary>
    public static void MedalBlast(){
		if(popwin.MedalBlast_pop==null)return;
    	if(popwin.MedalBlast_obj ){
    		popwin.MedalBlast_obj.Play();
    	}else{
        	Vector3 v = new Vector3(0,0,0);
    		popwin.MedalBlast_obj = (MedalBlast)Instantiate(popwin.MedalBlast_pop,v, Quaternion.identity);
        	popwin.MedalBlast_obj.gameObject.SetActive(true);
    	}
    }    
    public static void Infinity(){
		if(popwin.MedalBlast_pop==null)return;
    	if(popwin.MedalBlast_obj ){
    		popwin.MedalBlast_obj.Play();
    	}else{
        	Vector3 v = new Vector3(0,0,0);
    		popwin.MedalBlast_obj = (MedalBlast)Instantiate(popwin.MedalBlast_pop,v, Quaternion.identity);
        	popwin.MedalBlast_obj.gameObject.SetActive(true);
    	}
    }    


	public static void MedalBlastEnd(){
		if(popwin.MedalBlast_obj )popwin.MedalBlast_obj.End();
	}
	public static void InfinityEnd(){
		if(popwin.MedalBlast_obj )popwin.MedalBlast_obj.End();
	}
	/// <summary>
	/// Clears the shared reference so the next MedalBlast or Infinity call instantiates a fresh
	/// copy.
	/// </summary>
	public static void InifinityDel(){ popwin.MedalBlast_obj = null; }

    // もどるボタン
    public static BackBtn BackBtn(){
    	if(popwin.BackBtn_prefab==null)return null;
        Vector3 v = new Vector3(0,0,0);
        BackBtn obj = (BackBtn)Instantiate(popwin.BackBtn_prefab,v, Quaternion.identity);
        obj.gameObject.SetActive(true);
        return obj;
    }



	//レベルアップ
    public static void LevelUpBonus(int t){
    	if(popwin.lvup_prefab==null)return;
    	Vector3 v = new Vector3(0,0,0);
        LevelUpBonus obj = (LevelUpBonus)Instantiate(popwin.lvup_prefab,v, Quaternion.identity);
        obj.gameObject.SetActive(true);
        obj.SetType(t);
    }

	//コイン獲得演出
    public static void PrizeBonus(){
    	if(popwin.PrizeBonus_prefab==null)return;
    	Vector3 v = new Vector3(0,0,0);
		PrizeBonus obj=null;
    	obj = (PrizeBonus)Instantiate(popwin.PrizeBonus_prefab,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
    }

	//パワーアップ演出
    public static int PusherBonus(){
		if(popwin.PusherBonus_prefab==null) return 0;
		if(popwin.pusherb_obj){
			popwin.pusher_stack++;
			return 0;
		}
    	Vector3 v = new Vector3(0,0,0);
    	popwin.pusherb_obj = (PusherBonus)Instantiate(popwin.PusherBonus_prefab,v, Quaternion.identity);
    	popwin.pusherb_obj.gameObject.SetActive(true);
		return 1;
    }
	/// <summary>
	/// Only drops the reference, which lets Update release the next queued request; the effect
	/// object itself is not destroyed here.
	/// </summary>
	public static void PusherBonusEnd(){
		if(popwin.pusherb_obj ==null)return;
		popwin.pusherb_obj=null;
    }

	//プレゼントゲット演出
    public static void PrizeGift(){
    	if(popwin.PrizeGift_prefab==null)return;
    	Vector3 v = new Vector3(0,0,0);
		PrizeGift obj=null;
    	obj = (PrizeGift)Instantiate(popwin.PrizeGift_prefab,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
    }
    
    
	//ボーナスメダルカウント演出
    public static void BonusMedal(int n){
    	if(popwin.BonusMedal_prefab==null)return;
    	Vector3 v = new Vector3(0,0,0);
		BonusNumber obj=null;
    	obj = (BonusNumber)Instantiate(popwin.BonusMedal_prefab,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
        obj.BonusMedal(n);
    }

	//ボーナスExpカウント演出
    public static void BonusExp(int n){
    	if(popwin.BonusExp_prefab==null)return;
    	Vector3 v = new Vector3(0,0,0);
		BonusNumber obj=null;
    	obj = (BonusNumber)Instantiate(popwin.BonusExp_prefab,v, Quaternion.identity);
    	obj.gameObject.SetActive(true);
        obj.BonusExp(n);
    }


}
