/*
 * Pushes the object along +z by speed units every physics step, unscaled by time.
 */
using System;
using UnityEngine;
[Serializable]
public class MoveMedal : MonoBehaviour
{
    public float speed;

    public MoveMedal() {
        this.speed = 6;
    }

    public virtual void FixedUpdate() {
        float z = this.transform.position.z;
        z += this.speed;
        this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, z);
    }
}
