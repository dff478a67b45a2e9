/*
 * A title-screen counterpart of StateSystem that loads and saves through the TitleFileManager on
 * the same GameObject, reached statically through stateObj. A load error sets save_flg to 0, and
 * Save writes only while save_flg is nonzero, so after a failed load nothing is written until
 * save_flg is set again.
 */
using UnityEngine;
using System;


public class TitleStateSystem : MonoBehaviour
{
	[NonSerialized]
	public static int coin = 60;
	[NonSerialized]
	public static int coin_buy;
	[NonSerialized]
	public static int coin_max = 60;
	[NonSerialized]
	public static int save_flg;
	[NonSerialized]
	public static int more_year;
	[NonSerialized]
	public static int more_month;
	[NonSerialized]
	public static int more_day;
	[NonSerialized]
	public static int more_hour;
	[NonSerialized]
	public static int more_minute;

	[NonSerialized]
	public static TitleStateSystem stateObj = null;
	
	public void Awake ()
	{
		stateObj = gameObject.GetComponent(typeof(TitleStateSystem)) as TitleStateSystem;
	}
	
	// Update is called once per frame
	public void Update ()
	{
	}
	
	public void Load()
	{
		TitleFileManager file = gameObject.GetComponent(typeof(TitleFileManager)) as TitleFileManager;
		file.Load();
		
		if(file.CheckLoadErr() != 0)	save_flg = 0;
	}
	
	public void Save()
	{
		if(save_flg != 0)
		{
			TitleFileManager file = gameObject.GetComponent(typeof(TitleFileManager)) as TitleFileManager;
			file.Save();
		}
	}
	
	public static void TitleLoad()
	{
		stateObj.Load();
	}
	
	public static void TitleSave()
	{
		stateObj.Save();
	}
}
