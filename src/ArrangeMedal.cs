/*
 * When StateSystem.CheckCoinPos() returns 0, Start lays out a grid of prefab medals, x_num by
 * y_num, one world unit apart along X and Z from this object's position. If bigmedal is set, it
 * first places coin towers. towerTblSet picks one of five coordinate tables at random and spawns a
 * tower at each pair. towerRandomSet instead draws bignum distinct cells from bigposx/bigposy,
 * using checkBigMedal to reject repeats. Both placement methods record the chosen cells in
 * bigset_x/bigset_y, which checkBigMedal reads.
 */
using UnityEngine;


[System.Serializable]
public class ArrangeMedal : MonoBehaviour
{
	public Transform prefab=null;
	public Transform bigmedal;
	public int x_num=8;//横に並べる数（メダル枚数によって無理な数を指定しない限り関係ない）
	public int y_num=8;//縦に並べる数（一度横に並べた後に縦に並べるので、横縦どっちかは枚数を満たす数であることが想定される）
	public int bignum=0;//大きいメダルのセット数、0の時はセットしない
						//四隅は避ける。4x4のメダルなら0,0～3～3までが出せる
	int [] bigposx=new int[]{1,2,3,4};
	int [] bigposy=new int[]{1,2,3,4};
	
	int [] bigset_x;
	int [] bigset_y;
	
	//セットする場所が側面まできたらメダルが落ちてしまう
	int [] tower_pos1=new int[]{2,2};
	/// <summary>
	/// Each tower_pos table is a flat run of (x, y) pairs, and each pair yields one tower, so table
	/// lengths must be even.
	/// </summary>
	int [] tower_pos2=new int[]{3,3};
	int [] tower_pos3=new int[]{3,2};
	int [] tower_pos4=new int[]{4,2};
	int [] tower_pos5=new int[]{4,1};
	/// <summary>
	/// Must match the number of tower_pos tables, because towerTblSet draws 0..tower_postblnum-1
	/// and its switch handles only cases 0 to 4.
	/// </summary>
	int tower_postblnum=5;//tower_posの配列数、一塔2つ必要
	
	// Use this for initialization
	public virtual  void  Start (){
		
		if(StateSystem.CheckCoinPos()==0){
			var pos = new Vector3();
			Transform tmp_transform =null;
			
			// Towers are spawned before the flat medals. The grid loop below does not call
			// checkBigMedal, so tower cells also get a flat medal.
			if(bigmedal!=null)
				towerTblSet();
			
			//並べる
			for (var cy = 0; cy < y_num; cy++){
				for (var cx = 0; cx < x_num; cx++){
					// Example: cx=2, cy=3 places a medal at this object's position plus (2, 0, 3).
					pos = new Vector3(transform.position.x + cx, transform.position.y, transform.position.z + cy);
					tmp_transform = Instantiate(prefab);
					tmp_transform.position = pos;
				}
			}
		}
		
		useGUILayout=false;
	}
	
	
	//大きい塔はセットしない
	public virtual  bool  checkBigMedal ( int x,int y  ){
		// Returning here avoids reading bigset_x/bigset_y, which stay null until a placement
		// method has run.
		if(bigmedal==null)return false;
		
		bool flg = false;
		
		// A linear scan over recorded cells; empty slots hold -1, which never equals a table
		// coordinate of 1 to 4.
		for(int count = 0;count<bigset_y.Length;count++){
			if(bigset_y[count]==y && bigset_x[count]==x){
				flg=true;
				break;
			}
		}
		
		return flg;
	}
	
	public virtual  void  towerRandomSet (){
		var pos = new Vector3();
		Transform tmp_transform =null;
		
		bigset_x=new int[bignum];
		bigset_y=new int[bignum];
		
		for(int count = 0;count<bignum;count++){
			bigset_x[count]=-1;
			bigset_y[count]=-1;
		}
		//塔メダルを置く用のランダム処理
		
		for(int count = 0;count<bignum;count++){
			
			// The integer Random.Range excludes its maximum, so each index falls in 0..3.
			int randnum_x = Random.Range(0, bigposx.Length);
			int randnum_y = Random.Range(0, bigposy.Length);
			
			//テーブルサイズよりランダム値が大きかったら妥協
			if(randnum_x>= bigposx.Length)randnum_x=bigposx.Length-1;
			if(randnum_y>= bigposy.Length)randnum_y=bigposy.Length-1;
			
			//もし、ランダムで決められた座標かぶってたらもう一度ランダム値を出す
			if(checkBigMedal(bigposx[randnum_x],bigposy[randnum_y])){
				// Stepping count back retries the same slot. Only 16 distinct cells exist, so
				// bignum above 16 would retry forever.
				count--;
				continue;
			}
			
			Debug.Log("x : "+randnum_x+" y : "+randnum_y);
			Debug.Log("setx : "+bigposx[randnum_x]+" sety : "+bigposy[randnum_y]);
			
			//おかしくない場合打ち込んだ値を保存しておいて
			bigset_x[count]=bigposx[randnum_x];
			bigset_y[count]=bigposy[randnum_y];
			
			//塔メダルをしょうかん
			pos = new Vector3(transform.position.x + bigset_x[count], transform.position.y+0.2f, transform.position.z + bigset_y[count]);
			tmp_transform = Instantiate(bigmedal);
			tmp_transform.position = pos;
			tmp_transform.gameObject.name="cointower";
	
		}
	}
	
	public virtual  void  towerTblSet (){
		var pos = new Vector3();
		Transform tmp_transform =null;
		
		int randnum = 0;
		
		// The integer Random.Range gives 0..4 here.
		randnum=Random.Range(0, tower_postblnum);
			//テーブルサイズよりランダム値が大きかったら妥協
		if(randnum>= tower_postblnum)randnum=tower_postblnum-1;
		
		int[] cpy_tbl = null;
		
		int count = 0;
		
		switch(randnum){
			case 0:
			cpy_tbl = new int[tower_pos1.Length];
			for( count=0; count<cpy_tbl.Length; count++) cpy_tbl[count] = tower_pos1[count];
			break;
			case 1:
			cpy_tbl = new int[tower_pos2.Length];
			for( count=0; count<cpy_tbl.Length; count++) cpy_tbl[count] = tower_pos2[count];
			break;
			case 2:
			cpy_tbl = new int[tower_pos3.Length];
			for( count=0; count<cpy_tbl.Length; count++) cpy_tbl[count] = tower_pos3[count];
			break;
			case 3:
			cpy_tbl = new int[tower_pos4.Length];
			for( count=0; count<cpy_tbl.Length; count++) cpy_tbl[count] = tower_pos4[count];
			break;
			case 4:
			cpy_tbl = new int[tower_pos5.Length];
			for( count=0; count<cpy_tbl.Length; count++) cpy_tbl[count] = tower_pos5[count];
			break;
		}
		
		// The arrays are sized to the table length, which is twice the tower count. Slots past the
		// last pair keep -1.
		bigset_x=new int[cpy_tbl.Length];
		bigset_y=new int[cpy_tbl.Length];
		
		for( count=0; count<cpy_tbl.Length; count++){
			bigset_x[count]=-1;
			bigset_y[count]=-1;
		}
		
		
		int c=0;
		
		// Reads x then y on each step of 2. For example, tower_pos2 {3,3} gives one tower at
		// position + (3, 0.2, 3).
		for (count = 0; count < cpy_tbl.Length; count += 2){
			//塔メダルを置くために座標を記録
			bigset_x[c]=cpy_tbl[count];
			bigset_y[c]=cpy_tbl[count+1];
	
			pos = new Vector3(transform.position.x + bigset_x[c], transform.position.y+0.2f, transform.position.z + bigset_y[c]);
			tmp_transform = Instantiate(bigmedal);
			tmp_transform.position = pos;
			tmp_transform.gameObject.name="cointower";
			
			//コイン塔詰め処理
			Item_Medal tmp = (Item_Medal)tmp_transform.gameObject.GetComponent(typeof(Item_Medal));
			tmp.TowerIn(0.5f);
			c++;
		
		}
	}
	
	public virtual  void  Main (){
	}
}
