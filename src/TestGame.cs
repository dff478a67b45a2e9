/*
 * Component with empty hooks that only holds a GameDebug object reference set in the Inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class TestGame : MonoBehaviour
{
    public GameObject GameDebug;

    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
