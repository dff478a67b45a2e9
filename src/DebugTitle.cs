using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Title-screen debug hooks: DeleteSave deletes the save file; the others are empty.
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
        TitleFileManager.myObj.jsStream.FileDelete();
    }
    public virtual void ReportSend()
    {
    }
    public virtual void Main()
    {
    }
}
