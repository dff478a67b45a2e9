/*
 * Reads and writes a few title-screen values in the save file through jsStream at fixed offsets,
 * each a 4-byte int. The flag and version sit at 0 and 4, five more_* values start at 12, and the
 * coin count is at 108. Load sets save_err to 1 when the file is missing, and callers read it
 * through CheckLoadErr. Awake publishes the component as myObj for static access; each Awake
 * overwrites it.
 */
using System;
using UnityEngine;

[Serializable]
public class TitleFileManager : MonoBehaviour
{
    public byte getbyte;
    public int getint;
    public float getfloat;
    public double getdouble;
    public int verno;
    public int save_err;
    public JSStream jsStream;
    [NonSerialized]
    public static TitleFileManager myObj;

    public virtual void Awake()
    {
        myObj = (TitleFileManager)gameObject.GetComponent(typeof(TitleFileManager));
        return;
    }
    public virtual void Start()
    {
    }
    public virtual void FileManByte(byte data)
    {
        getbyte = data;
        return;
    }
    public virtual void FileManInt(int data)
    {
        getint = data;
        return;
    }
    public virtual void FileManFloat(float data)
    {
        getfloat = data;
        return;
    }
    public virtual void FileManDouble(double data)
    {
        getdouble = data;
        return;
    }
    public virtual int CheckLoadErr()
    {
        return save_err;
    }
    public virtual void Load()
    {
        save_err = 0;
        if (!jsStream.FileExists()) save_err = 1;
        else
        {
            jsStream.MedalFileSeekLoadStart();
            jsStream.StreamSeekBegin(0);
            getint = -1;
            // A flag of -1 skips the reads below, leaving the TitleStateSystem values unchanged.
            TitleStateSystem.save_flg = jsStream.StreamLoadInt();
            int save_ver = 0;
            save_ver = jsStream.StreamLoadInt();
            if (TitleStateSystem.save_flg != -1)
            {
                // Offset 12 starts the five more_* values, at 12, 16, 20, 24 and 28. Offset 108
                // holds the coin count.
                jsStream.StreamSeekBegin(12);
                TitleStateSystem.more_year = jsStream.StreamLoadInt();
                TitleStateSystem.more_month = jsStream.StreamLoadInt();
                TitleStateSystem.more_day = jsStream.StreamLoadInt();
                TitleStateSystem.more_hour = jsStream.StreamLoadInt();
                TitleStateSystem.more_minute = jsStream.StreamLoadInt();
                jsStream.StreamSeekBegin(108);
                TitleStateSystem.coin = jsStream.StreamLoadInt();
            }
            // Closing resets the shared stream, so the next Medal*Start call opens the file
            // afresh.
            jsStream.FileStreamEnd();
        }
        return;
    }
    public virtual void Save()
    {
        // Only offsets 12–31 and 108–111 are written. Because the seek stream opens without
        // truncation, the flag, version and all other bytes keep their existing values.
        jsStream.MedalFileSeekSaveStart();
        jsStream.StreamSeekBegin(12);
        jsStream.StreamSaveInt(TitleStateSystem.more_year);
        jsStream.StreamSaveInt(TitleStateSystem.more_month);
        jsStream.StreamSaveInt(TitleStateSystem.more_day);
        jsStream.StreamSaveInt(TitleStateSystem.more_hour);
        jsStream.StreamSaveInt(TitleStateSystem.more_minute);
        jsStream.StreamSeekBegin(108);
        jsStream.StreamSaveInt(TitleStateSystem.coin);
        jsStream.FileStreamEnd();
        return;
    }
    public virtual void Main()
    {
    }
}
