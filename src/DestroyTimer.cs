/*
 * Destroys its GameObject once more than count_sec seconds of scaled game time have passed since
 * Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyTimer : MonoBehaviour
{
    public float count_sec;
    private float start_sec;

    public virtual void Awake()
    {
        start_sec = Time.time;
        return;
    }
    public virtual void Update()
    {
        if (!(Time.time - start_sec <= count_sec)) UnityEngine.Object.Destroy(gameObject);
        return;
    }

    public virtual void Main()
    {
    }
}
