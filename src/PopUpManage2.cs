/*
 * Keeps one static instance so any code can spawn one of 13 popup prefabs by index through
 * CreatePopUp. Awake sets that instance and logs a message when the table does not hold exactly 13
 * entries.
 */
using System;
using UnityEngine;

[Serializable]
public class PopUpManage2 : MonoBehaviour
{
	public PopUpManage2() {}
	public virtual void Awake()
	{
		MyObj = gameObject.GetComponent (typeof(PopUpManage2)) as PopUpManage2;
		if (popup_tbl.Length != 13)
			{
				UnityEngine.Debug.Log("popup_tbl error");
			};
	}

	public virtual void Create(int idx)
	{
		// Out-of-range indices and empty table slots are ignored and spawn nothing.
		if (idx < 0 || idx >= 13)
			{
				return;
			};
		if (popup_tbl[idx] == null)
			{
				return;
			};
		Instantiate((popup_tbl[idx] as UnityEngine.Object), UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
	}

	public static void CreatePopUp(int idx)
	{
		// Does nothing until an Awake has set MyObj.
		if (MyObj != null) MyObj.Create(idx);
	}

	public UnityEngine.Transform[] popup_tbl;
	[NonSerialized]
	public static PopUpManage2 MyObj;
}
