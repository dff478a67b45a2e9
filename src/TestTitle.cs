/*
 * Component with empty hooks that only holds a TitleDebug object reference set in the Inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class TestTitle : MonoBehaviour
{
    public GameObject TitleDebug;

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
