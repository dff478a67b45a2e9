/*
 * Holds prize counts for 7 types with 6 values each, and turns them into the game's effect
 * settings. A type's level is the smallest count across its six values, capped at 3. Each
 * SetPrizeEffect_ method maps one type's level to one setting, and AddPrize, AddPrizeOnly and
 * SellPrize recompute the changed type through UpdatePrizeEffect.
 */
using UnityEngine;
using System;

[Serializable]
public class PrizeManage : MonoBehaviour
{
	[NonSerialized] public static int prize_type = 7;
	[NonSerialized] public static int prize_val = 6;
	[NonSerialized] public static int prize_level_max = 3;
	/// <summary>
	/// Indexed as [type][value], with seven rows of prize_val entries.
	/// </summary>
	[NonSerialized] public static int[][] prize_cnt = { new int[prize_val], new int[prize_val], new int[prize_val], new int[prize_val], new int[prize_val], new int[prize_val], new int[prize_val] };
	/// <summary>
	/// Coins paid by SellPrize, by type.
	/// </summary>
	[NonSerialized] public static int[] prize_price = { 12, 11, 10, 9, 8, 7, 6 };
	[NonSerialized] public static int life_damage;
	[NonSerialized] public static int medal_recovery_time;
	[NonSerialized] public static float wall_time;
	[NonSerialized] public static int medal_bonus;
	[NonSerialized] public static float gift_num;
	[NonSerialized] public static int side_ok;
	[NonSerialized] public static float rapid_fire_sec;
	
	public virtual void Start ()
	{
		useGUILayout = false;
		SetPrizeEffectAll();
	}
	
	public virtual void Update ()
	{
	}
	
	/// <summary>
	/// Same as AddPrizeOnly plus a popup and the prize sound.
	/// </summary>
	public static void AddPrize ( int type, int val )
	{
		PopUpManage2.CreatePopUp( 9 );
		MedalSound.PrizeGet();
		prize_cnt[ type ][ val ] ++;
		UpdatePrizeEffect( type );
	}
	
	public static void AddPrizeOnly ( int type, int val )
	{
		prize_cnt[ type ][ val ] ++;
		UpdatePrizeEffect( type );
	}
	
	/// <summary>
	/// Sets the count without recomputing effects; call SetPrizeEffectAll after loading or
	/// resetting.
	/// </summary>
	public static void SetPrize ( int type, int val, int cnt )
	{
		prize_cnt[ type ][ val ] = cnt;
	}
	
	public static int GetPrize ( int type, int val )
	{
		return prize_cnt[ type ][ val ];
	}
	
	public static int GetPrizeType ()
	{
		return prize_type;
	}
	
	public static int GetPrizeVal ()
	{
		return prize_val;
	}
	
	public static void ItemAllReset ()
	{
		int i, j;
		for ( i = 0 ; i < prize_type ; i ++ ) {
			for ( j = 0 ; j < prize_val ; j ++ ) SetPrize( i, j, 0 );
		}
	}
	
	public static void SetPrizeEffectAll ()
	{
		SetPrizeEffect_Helmet();
		SetPrizeEffect_Bracelet();
		SetPrizeEffect_Armor();
		SetPrizeEffect_Shield();
		SetPrizeEffect_Sword();
		SetPrizeEffect_Hammer();
		SetPrizeEffect_Boots();
	}
	
	public static void UpdatePrizeEffect ( int type )
	{
		// Types outside 0 to 6 change nothing.
		switch ( type ) {
			case 0: SetPrizeEffect_Helmet(); break;
			case 1: SetPrizeEffect_Bracelet(); break;
			case 2: SetPrizeEffect_Armor(); break;
			case 3: SetPrizeEffect_Shield(); break;
			case 4: SetPrizeEffect_Sword(); break;
			case 5: SetPrizeEffect_Hammer(); break;
			case 6: SetPrizeEffect_Boots(); break;
		}
	}
	
	public static void SetPrizeEffect_Boots()
	{
		int n = CheckPrizeEffectNum( 6 );
		// Three tiers: level 0 gives 30, levels 1 and 2 give 25, and level 3 gives 20.
		if (n >= prize_level_max)
			medal_recovery_time = 20;
		else if (n >= 1)
			medal_recovery_time = 25;
		else
			medal_recovery_time = 30;
	}
	
	public static void SetPrizeEffect_Bracelet()
	{
		int n = CheckPrizeEffectNum( 1 );
		if (n >= prize_level_max)
			rapid_fire_sec = 7.0f;
		else if (n >= 1)
			rapid_fire_sec = 5.0f;
		else
			rapid_fire_sec = 3.0f;
	}

	public static void SetPrizeEffect_Armor ()
	{
		int n = CheckPrizeEffectNum( 2 );
		if (n >= prize_level_max)
			wall_time = 1.5f;
		else if (n >= 1)
			wall_time = 1.25f;
		else
			wall_time = 1.0f;
	}
	
	public static void SetPrizeEffect_Sword()
	{
		int n = CheckPrizeEffectNum( 4 );
		if (n >= prize_level_max)
			side_ok = 2;
		else if (n >= 1)
			side_ok = 1;
		else
			side_ok = 0;
	}
	
	public static void SetPrizeEffect_Shield ()
	{
		// Shield and Hammer use the level 0 to 3 directly as their value.
		medal_bonus = CheckPrizeEffectNum( 3 );
	}

	public static void SetPrizeEffect_Hammer ()
	{
		life_damage = CheckPrizeEffectNum( 5 );
	}

	public static void SetPrizeEffect_Helmet ()
	{
		// The level is stored first and then replaced by the gift count, which is 3, 4 or 5.
		gift_num = CheckPrizeEffectNum( 0 );
		if ( gift_num >= prize_level_max )
			gift_num = 5;
		else if ( gift_num >= 1 )
			gift_num = 4;
		else
			gift_num = 3;
	}

	public static int CheckPrizeEffectNum ( int type )
	{
		// Out-of-range types report level 0.
		if ( type < 0 || type >= prize_type ) return 0;
		int i, n;
		n = prize_cnt[ type ][ 0 ];
		// Takes the minimum count, so a level needs every value collected: counts {2,1,3,1,4,2}
		// give level 1.
		for ( i = 1 ; i < prize_val ; i ++ ) {
			if ( prize_cnt[ type ][ i ] < n ) n = prize_cnt[ type ][ i ];
		}
		if ( n > prize_level_max ) n = prize_level_max;
		
		return n;
	}
	
	public static int GetLifeDamage ()
	{
		return life_damage;
	}
	
	public static int GetMedalRecoveryTime ()
	{
		return medal_recovery_time;
	}
	
	public static float GetWallTime ()
	{
		return wall_time;
	}
	
	public static int GetMedalBonus ()
	{
		return medal_bonus;
	}
	
	public static float GetCreateGiftNum ()
	{
		return gift_num;
	}
	
	public static int GetSideOK ()
	{
		return side_ok;
	}
	
	public static float GetRapidFireSec ()
	{
		return rapid_fire_sec;
	}
	
	public static void SellPrize ( int type, int value )
	{
		// Selling with none held does nothing.
		if ( GetPrize( type, value ) <= 0 ) return;
		MedalSound.Register();
		prize_cnt [ type ][ value ] --;
		UpdatePrizeEffect( type );
		// Adds the type's price to the score: type 0 sells for 12.
		Score.score += prize_price[ type ];
	}
	
	public static int GetPrizeLevelMax ()
	{
		return prize_level_max;
	}
}
