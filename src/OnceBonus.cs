/*
 * On a fresh game, where StateSystem.save_flg is 0, places six bonus objects once: a random prize,
 * two experience items and three chicken medals, one gold and two silver. Each object gets a
 * distinct slot out of setnum from GetSpace, which is marked in setontbl, and is positioned by
 * GetTblPos from one of the position tables. GetRandomPos and Rot do nothing here; they are
 * virtual, so a subclass can change them.
 */
using System;
using UnityEngine;

[Serializable]
public class OnceBonus : MonoBehaviour
{
	public Transform exp1;/* 経験値 */
	public Transform exp2;/* 経験値 */
	public Transform medal1;/* 金のチキン */
	public Transform medal2;/* 銀のチキン */
	Transform obj;
	public int setnum = 7;
	/// <summary>
	/// One flag per slot; 1 means an object has already been placed there.
	/// </summary>
	int[] setontbl;
	float[] setpostbl =new float[]{-1,-0.1f,1.12f,-0.2f,-1,1.37f,1,1.46f,
		-1.25f,2.6f,0.9f,2.8f,
		-1.25f,3.89f,1.35f,4.1f};
	/// <summary>
	/// Each table holds x,z pairs for eight slots; GetTblPos maps settbl_idx 0 to 6 onto
	/// setpostbl_1 to setpostbl_7.
	/// </summary>
	float[] setpostbl_1 =new float[]{-1,-0.1f,1.42f,-0.25f,-1,1.37f,1,1.44f,
		-1.25f,2.6f,0.9f,2.95f,
		-1.25f,3.89f,1.35f,4.1f};
	float[] setpostbl_2 =new float[]{-1.2f,-0.25f,0.8f,-0.65f,-0.87f,1.47f,1.55f,1.76f,
		-1.25f,2.75f,0.95f,2.6f,
		-1.0f,3.42f,1.15f,3.87f};
	float[] setpostbl_3 =new float[]{-1.45f,-0.56f,1.02f,-0.42f,-0.97f,1.37f,0.77f,1.46f,
		-1.25f,2.6f,1.38f,2.45f,
		-1.0f,3.49f,1.55f,3.55f};
	float[] setpostbl_4 =new float[]{-0.87f,-0.35f,1.22f,-0.2f,-1.3f,1.07f,0.95f,1.56f,
		-1.11f,2.26f,0.47f,2.8f,
		-1.35f,3.29f,0.95f,3.9f};
	float[] setpostbl_5 =new float[]{-1.35f,-0.15f,1.35f,-0.37f,-0.79f,1.0f,1.15f,1.26f,
		-1.25f,2.15f,0.50f,2.4f,
		-0.95f,3.7f,1.35f,3.7f};
	float[] setpostbl_6 =new float[]{-1.25f,-0.1f,1.25f,-0.31f,-1.25f,1.5f,1.25f,1.5f,
		-1f,2.9f,1.0f,2.9f,
		-1f,4.0f,1.0f,4.0f};
	float[] setpostbl_7 =new float[]{-0.7f,0.35f,1f,-0.2f,-1.15f,1.45f,0.85f,1.6f,
		-0.94f,2.75f,1.50f,3.15f,
		-1.25f,3.64f,1.35f,3.75f};
	int settbl_idx;
	public new void Start()
	{
		settbl_idx = (int)(UnityEngine.Random.value*2);
		settbl_idx = 2;
		// Placement only happens when save_flg is 0. The prize goes first, then the experience
		// items, then the medals, each claiming a slot before the next asks for one.
		if( StateSystem.save_flg == 0 ){
			Debug.Log("once");
			setontbl = new int [setnum];
			int cnt;
			for( cnt=0;cnt<setnum;cnt++ ) setontbl[cnt] = 0;
			GetPrizePrefab();
			SetExMedal();
			SetMedalBonus();
		}
	}
	public new void Update()
	{
	}
	public virtual int GetSpace()
	{
		int set_num;
		// Tries a random slot first; if it is taken, falls back to the first free slot counting
		// from index 0. With the default setnum of 7, all six placements find a free slot.
		set_num = (int)(UnityEngine.Random.value*setnum);
		int ret;
		if( setontbl[set_num] == 0 ){
			ret = set_num;
		}else{
			int cnt;
			for( cnt=0;cnt<setnum;cnt++ ){
				if( setontbl[cnt] == 0 )      break;
			}
			ret = cnt;
		}
		return ret;
	}
	public virtual Vector3 GetRandomPos(Vector3 pos)
	{
		return pos;
	}
	public virtual void SetExMedal()
	{
		int set_num;
		set_num = GetSpace();
		setontbl[set_num] = 1;
		Vector3 pos;
		pos = GetTblPos(set_num);
		pos = GetRandomPos(pos);
		obj = (Transform)Instantiate(exp1,pos,Quaternion.identity);
		Rot(obj);
		set_num = GetSpace();
		setontbl[set_num] = 1;
		pos = GetTblPos(set_num);
		pos = GetRandomPos(pos);
		obj = (Transform)Instantiate(exp2,pos,Quaternion.identity);
		Rot(obj);
	}
	public virtual void SetMedalBonus()
	{
		int set_num;
		set_num = GetSpace();
		setontbl[set_num] = 1;
		Vector3 pos;
		pos = GetTblPos(set_num);
		obj = (Transform)Instantiate(medal1,pos,Quaternion.identity);
		Rot(obj);
		set_num = GetSpace();
		setontbl[set_num] = 1;
		pos = GetTblPos(set_num);
		pos = GetRandomPos(pos);
		obj = (Transform)Instantiate(medal2,pos,Quaternion.identity);
		Rot(obj);
		set_num = GetSpace();
		setontbl[set_num] = 1;
		pos = GetTblPos(set_num);
		pos = GetRandomPos(pos);
		obj = (Transform)Instantiate(medal2,pos,Quaternion.identity);
		Rot(obj);
	}
	public virtual void GetPrizePrefab()
	{
		// Picks random stage and number indices for CommonObject.GetPrizePrefab; the prize is
		// dropped from y 1.5 instead of the table's 2.0.
		int stage_tbl = (int)(UnityEngine.Random.value*5);
		int num_tbl = (int)(UnityEngine.Random.value*5);
		int set_num;
		set_num = GetSpace();
		setontbl[set_num] = 1;
		Vector3 pos;
		pos = GetTblPos(set_num);
		pos.y = 1.5f;
		pos = GetRandomPos(pos);
		obj = (Transform)Instantiate(CommonObject.GetPrizePrefab(stage_tbl,num_tbl),pos,Quaternion.identity);
		Rot(obj);
	}
	public virtual void Rot(Transform pre)
	{
	}
	/// <summary>
	/// Returns (x, 2.0, z) from the table chosen by settbl_idx, reading the pair at idx*2. With
	/// settbl_idx 2 and idx 3 it reads setpostbl_3 entries 6 and 7, giving (0.77, 2.0, 1.46). Other
	/// settbl_idx values leave x and z at 0.
	/// </summary>
	public virtual Vector3 GetTblPos( int idx )
	{
		Vector3 poss;
		poss = new Vector3(0,0,0);
		poss.y = 2.0f;
		switch( settbl_idx ){
		case 0:
			poss.x = setpostbl_1[idx*2];
			poss.z = setpostbl_1[idx*2+1];
			break;
		case 1:
			poss.x = setpostbl_2[idx*2];
			poss.z = setpostbl_2[idx*2+1];
			break;
		case 2:
			poss.x = setpostbl_3[idx*2];
			poss.z = setpostbl_3[idx*2+1];
			break;
		case 3:
			poss.x = setpostbl_4[idx*2];
			poss.z = setpostbl_4[idx*2+1];
			break;
		case 4:
			poss.x = setpostbl_5[idx*2];
			poss.z = setpostbl_5[idx*2+1];
			break;
		case 5:
			poss.x = setpostbl_6[idx*2];
			poss.z = setpostbl_6[idx*2+1];
			break;
		case 6:
			poss.x = setpostbl_7[idx*2];
			poss.z = setpostbl_7[idx*2+1];
			break;
		}
		return poss;
	}
}
