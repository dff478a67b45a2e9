/*
 * Component whose Start and Update hooks are empty, with no behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class StoreReceipt : MonoBehaviour {

	public void Start () {
	}

	public void Update () {
	}
	public void Main(){}
}
