/*
 * Counts objects falling into this trigger. Each is sent LostItem and destroyed, and it adds one
 * to a static count that Awake resets and GetLostMedalNum reads.
 */
using System;
using UnityEngine;
[Serializable]
public class LostMedal : MonoBehaviour
{
    public LostMedal() {
    }

    [NonSerialized] public static int lost_mdl_cnt;

    public void Awake() {
        useGUILayout = false;
        LostMedal.lost_mdl_cnt = 0;
    }

    public void OnTriggerEnter(Collider other) {
        GC.Count();
        other.gameObject.SendMessage("LostItem");
        Destroy(other.gameObject);
        LostMedal.lost_mdl_cnt++;
    }

    static public int GetLostMedalNum() {
        return LostMedal.lost_mdl_cnt;
    }
}
