using System;
using UnityEngine;
using Random = UnityEngine.Random;
/// <summary>
/// Pushes the object forward along z by a fixed amount each physics step.
/// </summary>
[Serializable]
public class MoveMedal : MonoBehaviour
{
    public float speed;

    public MoveMedal() {
        this.speed = 6;
    }

    public virtual void FixedUpdate() {
        float z = this.transform.position.z;
        // speed is added per FixedUpdate, not scaled by time, so the rate in units per second
        // depends on the fixed timestep.
        z += this.speed;
        Vector3 v;
        this.transform.position = v = new Vector3 (this.transform.position.x, this.transform.position.y, z);
    }
}
