/*
 * Each frame, once the object passes target_z, it is replaced by the medal prefab at that z, with
 * an effect and a sound.
 */
using System;
using UnityEngine;
[Serializable]
public class HitWallMedal : MonoBehaviour
{
    public Transform medal;

    float target_z;
    public HitWallMedal() {
    }

    public virtual void Update() {
        if (this.transform.position.z > this.target_z) {
            Vector3 pos = new Vector3 (this.transform.position.x, this.transform.position.y, this.target_z);
            EffectMain.HitWallEffect(pos);
            GameObject.Instantiate(this.medal, pos, this.transform.rotation);
            Destroy(this.gameObject);
            MedalSound.CoinWallHit();
        }
    }

    /// <summary>
    /// Until this is called, target_z is 0.
    /// </summary>
    public virtual void SetTarget(float tgt) {
        this.target_z = tgt;
    }
}
