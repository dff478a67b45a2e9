using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the player has bought and watched: a buy count per item, a dated history of every buy,
/// and the number of reward ads watched. Items are known by their product ids and saved by their
/// index in the item table, whose first eight entries are the store's products in the order
/// NewStoreUI asks for them: the five coin packs, x2, x3 and the maelstrom. FileManager saves and
/// loads it with the game.
/// </summary>
public class PocStoreReport
{
	public class Data
	{
		public int itemindex;
		public int buycount;
	}
	public class Buy
	{
		public int itemindex;
		public string buydate;
	}

	static string[] item_list = {
		"proc_shop50", "proc_shop350", "proc_shop800", "proc_shop1800", "proc_shop4000",
		"piratesofcoin_get2", "piratesofcoin_get3", "piratesofcyclone",
		"poc_shop50",
		"procprizesethelm", "procprizesetbracelet", "procprizesetarmor", "procprizesetshield",
		"procprizesetsword", "procprizesethammer", "procprizesetboots",
		"proc_rewardad",
		"proc_rewardad_end0", "proc_rewardad_end1", "proc_rewardad_end2", "proc_rewardad_end3",
		"proc_rewardad_end4", "proc_rewardad_end5", "proc_rewardad_end6", "proc_rewardad_end7",
		"proc_rewardad_end8",
	};
	// 課金アイテムの価格 (yen, the store's own price texts), indexed like item_list
	static int[] virtual_price = { 100, 500, 1000, 1800, 4000 };

	static List<Data> buy_count = new List<Data>();
	static List<Buy> buy_data = new List<Buy>();
	static int reward_ad_count;

	static int ItemIndex(string id)
	{
		return Array.IndexOf(item_list, id);
	}

	//購入を記録する
	public static void AddBuyItem(string id)
	{
		int index = ItemIndex(id);
		if (index < 0) {
			Debug.Log("unknown item : " + id);
			return;
		}
		Data data = GetBuyCountByIndex(index);
		if (data == null) {
			data = new Data();
			data.itemindex = index;
			buy_count.Add(data);
		}
		data.buycount++;
		SetBuyItem(index, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
	}

	static Data GetBuyCountByIndex(int index)
	{
		foreach (Data data in buy_count) if (data.itemindex == index) return data;
		return null;
	}

	public static Data GetBuyCount(int i)
	{
		return buy_count[i];
	}
	public static Data GetBuyCount(string id)
	{
		int index = ItemIndex(id);
		Data data = GetBuyCountByIndex(index);
		if (data != null) return data;
		data = new Data();
		data.itemindex = index;
		data.buycount = 0;
		return data;
	}
	public static int GetBuyCountNum()
	{
		return buy_count.Count;
	}
	public static void SetBuyCount(int index, int count)
	{
		Data data = GetBuyCountByIndex(index);
		if (data == null) {
			data = new Data();
			data.itemindex = index;
			buy_count.Add(data);
		}
		data.buycount = count;
	}

	public static Buy GetBuyData(int i)
	{
		return buy_data[i];
	}
	public static int GetBuyDataNum()
	{
		return buy_data.Count;
	}
	public static void SetBuyItem(int index, string buydate)
	{
		Buy buy = new Buy();
		buy.itemindex = index;
		buy.buydate = buydate;
		buy_data.Add(buy);
	}

	public static void AddRewardAd()
	{
		reward_ad_count++;
	}
	public static int GetRewardAdCount()
	{
		return reward_ad_count;
	}
	public static void SetRewardAdCount(int count)
	{
		reward_ad_count = count;
	}

	public static string GetProductList(int index)
	{
		return item_list[index];
	}

	//課金総額
	public static int TotalVirtualPrice()
	{
		int total = 0;
		foreach (Data data in buy_count) {
			if (data.itemindex < virtual_price.Length) total += virtual_price[data.itemindex] * data.buycount;
		}
		return total;
	}
}
