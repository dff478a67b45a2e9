using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Title-screen debug hooks; every method is empty, so the buttons bound to them do nothing.
/// </summary>
[Serializable]
public class DebugTitle : MonoBehaviour
{
    public InputField playName;

    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void DeleteSave()
    {
    }
    public virtual void ReportSend()
    {
    }
    public virtual void Main()
    {
    }
}
