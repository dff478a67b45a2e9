/*
 * Holds the name of a CSV play-report file in a singleton. Awake keeps the first instance. Start
 * keeps a name set earlier through SetFileName, or else builds a time-stamped one, and clears
 * firstFlg only in the first case. The static accessors return an empty string, or do nothing,
 * when no instance exists.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayReport : MonoBehaviour
{
    private int index;
    private UnityScript.Lang.Array coin = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array useCoin = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array lostCoin = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array getCoin = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array level = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array enemy = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array playTime = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array bonusCoin1 = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array bonusCoin2 = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array bonusCoin3 = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array expCoin1 = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array expCoin2 = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array expCoin3 = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array towerCoin1 = new UnityScript.Lang.Array();
    private UnityScript.Lang.Array towerCoin2 = new UnityScript.Lang.Array();
    private float reportCnt;
    private float reportTiming = 10f;
    private string fileName = string.Empty;
    private int fileAppendIdx;
    /// <summary>
    /// Stays true unless Start finds a name already set.
    /// </summary>
    private bool firstFlg = true;
    [NonSerialized]
    private static PlayReport instance;

    public static string GetFileName()
    {
        // Also empty before Start runs on the instance, because fileName starts empty.
        if (instance != null) return instance.fileName;
        return string.Empty;
    }
    public static void SetFileName(string name)
    {
        // Empty names are ignored. A name replaces the generated one only if set after Awake and
        // before Start.
        if (instance != null && name != string.Empty) instance.fileName = name;
    }
    public virtual void Awake()
    {
        // Later copies destroy their own GameObject, and the first instance stays registered.
        if (instance == null)
            instance = gameObject.GetComponent<PlayReport>();
        else
            Destroy(gameObject);
    }
    public virtual void Start()
    {
        index = 0;
        fileAppendIdx = 0;
        if (fileName == string.Empty)
            fileName = filePath();
        else
            firstFlg = false;
    }
    public virtual void Update()
    {
    }
    public virtual void OnApplicationQuit()
    {
    }
    public virtual void reportChk()
    {
    }
    private void saveFile()
    {
    }
    private void allRepOut()
    {
    }
    private string filePath()
    {
        // Format HHmmssff uses a 24-hour clock, so 1 AM and 1 PM give different digits. Example:
        // report2024010313052233.csv.
        return String.Concat(String.Concat(String.Concat(Application.persistentDataPath, "/report"), System.DateTime.Now.ToString("yyyyMMddHHmmssff")), ".csv");
    }
    private string allRepFilePath()
    {
        // Same time-stamp format with an "all" prefix. Two calls within the same hundredth of a
        // second give the same name.
        return String.Concat(String.Concat(String.Concat(Application.persistentDataPath, "/all"), System.DateTime.Now.ToString("yyyyMMddHHmmssff")), ".csv");
    }
    public virtual void Main()
    {
    }
}
