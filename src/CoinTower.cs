/*
 * Singleton that places tower medals, using the tower5 or tower10 prefab, on distinct cells of a
 * small grid offset from its own position. The static Make methods forward to the instance and do
 * nothing without one. Each placed tower gets TowerIn with the given time.
 */
using System;
using UnityEngine;

[Serializable]
public class CoinTower : MonoBehaviour
{
	/* ========= static Var ============*/
	public static new CoinTower instance;
	/* ========= Var ============*/
	public GameObject tower5;
	public GameObject tower10;
	int[] bigset_x;
	int[] bigset_y;
	int towernum;
	int towertype;
	float maketime;
	/// <summary>
	/// Resets towertype to -1 so that each tower kind is rolled at random.
	/// </summary>
	public static void Make( int num , float time ) 
	{
		if( instance != null ){
			instance.towertype = -1;
			instance.towerMake(num,time);
		}
	}
	public static void MakeCoinType( int num,int type , float time ) 
	{
		if( instance != null )
			instance.makeTowerType(num,type,time);
	}
	public static void MakeEnemyTower(float time )
	{
		if( instance != null )
			instance.towerEnemyMake(time);
	}
	public new void Awake()
	{
		if( instance == null ){
			instance = (CoinTower)gameObject.GetComponent(typeof(CoinTower));
		}else{
			Destroy(gameObject);	/* 破棄 */
		}
	}
	public new void Start()
	{
		
	}
	public new void Update()
	{
	}
	public virtual void towerMake( int num ,float time )
	{
		towernum = num;
		maketime = time;
		bigset_x = new int[towernum];
		bigset_y = new int[towernum];
		int i;
		i = 0;
		for(;i < towernum;i++){
			bigset_x[i] = -1;
			bigset_y[i] = -1;
		}
		i =0;
		for(;i < towernum;i++){
			/* 重複しないように設定 */
			int x = (int)UnityEngine.Random.Range(0.5f,5.5f);
			int y = (int)UnityEngine.Random.Range(1.0f,4.5f);
			if( checkBigMedal( x,y ) == true ){
				i--;
				continue;
			}
			bigset_x[i] = x;
			bigset_y[i] = y;
			GameObject tower = null;
			int tower_num;
			// Range 0 to 1.5 truncates to 0 about two thirds of the time, so tower5 is the
			// likelier pick.
			tower_num = (int)UnityEngine.Random.Range(0.0f,1.5f);
			if( towertype != -1){
				tower_num = towertype;
			}
			if( tower_num == 0 ){
				tower = (GameObject)Instantiate(tower5);
			}else{
				tower = (GameObject)Instantiate(tower10);
			}
			Vector3 tower_pos;
			tower_pos = new Vector3( transform.position.x + bigset_x[i],transform.position.y + (0.2f),transform.position.z + bigset_y[i]);
			tower.transform.position = tower_pos;
			tower.name = "cointower";
			Item_Medal medal_script;
			medal_script = (Item_Medal)tower.GetComponent(typeof(Item_Medal));
			medal_script.TowerIn(maketime);
		}
	}
	public virtual void makeTowerType(int num,int type , float time )
	{
		// towertype stays set until Make or MakeEnemyTower resets it.
		towertype = type;
		towerMake(num,time);
	}
	public virtual void towerEnemyMake( float time )
	{
		int num;
		// One tower per ten levels, clamped to 1 through 10; level 37 gives 3.
		num = Exp.level / 10;
		if( num <= 0 )  num = 1;
		if( num >= 10 ) num = 10;
		towertype = -1;
		towerMake(num,time);
	}
	/// <summary>
	/// Unfilled entries hold -1, which no rolled cell can match.
	/// </summary>
	public virtual bool checkBigMedal( int x , int y )
	{
		bool find;
		find = false;
		for( int cnt = 0; cnt < bigset_y.Length;cnt++ ){
			if( bigset_y[cnt] == y && bigset_x[cnt] == x ){
				find = true;
				break;
			}
		}
		return find;
	}
}
