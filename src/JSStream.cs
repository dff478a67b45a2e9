/*
 * Wraps binary access to one save file under the persistent data path. Sequential access uses a
 * BinaryReader or BinaryWriter opened by a start call, typed reads or writes, then the matching
 * end call. Offset-based records share one seekable FileStream that is opened, positioned, read or
 * written in 4-byte ints, and closed by FileStreamEnd. A non-null handle means that mode is open,
 * and every end call resets it to null so a later start can reopen.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class JSStream : MonoBehaviour
{
    /// <summary>
    /// Open readers and writers are held here between start and end calls; the seek methods share
    /// binStream for both reading and writing.
    /// </summary>
    public BinaryReader binRead;
    public BinaryWriter binWrite;
    public FileStream binStream;

    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void FileDelete()
    {
        File.Delete(FilePath());
    }
    public virtual string FilePath()
    {
        // Delete, exists and every Medal* start call use this one fixed path.
        return String.Concat(Application.persistentDataPath, "/dk93kdkd09mm");
    }
    public virtual bool FileExists()
    {
        return File.Exists(FilePath());
    }
    public virtual bool MedalFileLoadStart()
    {
        // An already-open reader is reused and reported as success.
        if (binRead != null) return true;
        return FileLoadStart(FilePath());
    }
    public virtual bool MedalFileSaveStart()
    {
        if (binWrite != null) return true;
        return FileSaveStart(FilePath());
    }
    public virtual bool MedalFileSeekLoadStart()
    {
        if (binStream != null) return true;
        return FileSeekLoadStart(FilePath());
    }
    public virtual bool MedalFileSeekSaveStart()
    {
        // binStream is shared with seek loading, so a stream already open in either mode is reused
        // as it is.
        if (binStream != null) return true;
        return FileSeekSaveStart(FilePath());
    }
    public virtual bool FileLoadStart(string filename)
    {
        // File.Open throws on failure rather than returning null, so open errors surface as
        // exceptions, not as a false result.
        binRead = FileLoad(filename);
        int opened = 0;
        if (!(binRead == null)) opened = 1;
        return opened != 0;
    }
    public virtual bool FileSaveStart(string filename)
    {
        binWrite = FileSave(filename);
        int opened = 0;
        if (!(binWrite == null)) opened = 1;
        return opened != 0;
    }
    public virtual bool FileSeekLoadStart(string filename)
    {
        binStream = FileSeekLoad(filename);
        int opened = 0;
        if (!(binStream == null)) opened = 1;
        return opened != 0;
    }
    public virtual bool FileSeekSaveStart(string filename)
    {
        binStream = FileSeekSave(filename);
        int opened = 0;
        if (!(binStream == null)) opened = 1;
        return opened != 0;
    }
    public virtual void FileLoadEnd()
    {
        // Throws if no reader is open. Resetting to null lets MedalFileLoadStart open the file
        // again.
        binRead.Close();
        binRead = null;
        return;
    }
    public virtual void FileSaveEnd()
    {
        binWrite.Close();
        binWrite = null;
        return;
    }
    public virtual void FileSaveByte(byte data)
    {
        binWrite.Write(data);
        return;
    }
    public virtual void FileSaveInt(int data)
    {
        binWrite.Write(data);
        return;
    }
    public virtual void FileSaveFloat(float data)
    {
        binWrite.Write(data);
        return;
    }
    public virtual void FileSaveDouble(double data)
    {
        binWrite.Write(data);
        return;
    }
    public virtual void FileSaveString(string data)
    {
        // BinaryWriter writes a length prefix before the characters, matching what FileLoadString
        // and StreamLoadString read back.
        binWrite.Write(data);
        return;
    }
    public virtual byte FileLoadByte()
    {
        return binRead.ReadByte();
    }
    public virtual int FileLoadInt()
    {
        return binRead.ReadInt32();
    }
    public virtual float FileLoadFloat()
    {
        return binRead.ReadSingle();
    }
    public virtual double FileLoadDouble()
    {
        return binRead.ReadDouble();
    }
    public virtual string FileLoadString()
    {
        return binRead.ReadString();
    }
    public virtual void StreamSeekBegin(int offset)
    {
        // With no stream open, seeking does nothing.
        if (binStream == null) return;
        binStream.Seek(offset, SeekOrigin.Begin);
        return;
    }
    public virtual void StreamSeekCurrent(int offset)
    {
        if (binStream == null) return;
        binStream.Seek(offset, SeekOrigin.Current);
        return;
    }
    public virtual void StreamSaveInt(int data)
    {
        // BitConverter uses the machine's byte order, so the file layout follows the platform.
        // Each write advances 4 bytes: writing at offset 12 fills 12–15 and the next write lands
        // at 16.
        byte[] bytes = BitConverter.GetBytes(data);
        if (binStream == null) return;
        binStream.Write(bytes, 0, 4);
        return;
    }
    public virtual int StreamLoadInt()
    {
        // Bytes that are not read stay zero. With no stream open, or at end of file, the result is
        // 0.
        byte[] bytes = new byte[4];
        if (!(binStream == null)) binStream.Read(bytes, 0, 4);
        return BitConverter.ToInt32(bytes, 0);
    }
    public virtual string StreamLoadString()
    {
        // Reads a length-prefixed string from the stream's current position.
        return new BinaryReader(binStream).ReadString();
    }
    public virtual void FileStreamEnd()
    {
        if (binStream != null) binStream.Close();
        binStream = null;
        return;
    }
    public virtual BinaryReader FileLoad(string filename)
    {
        string directoryName = Path.GetDirectoryName(filename);
        if (!Directory.Exists(directoryName)) Directory.CreateDirectory(directoryName);
        // OpenOrCreate means loading a missing file creates an empty one, and the first read then
        // hits end of stream.
        return new BinaryReader(File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read));
    }
    public virtual BinaryWriter FileSave(string filename)
    {
        string directoryName = Path.GetDirectoryName(filename);
        if (!Directory.Exists(directoryName)) Directory.CreateDirectory(directoryName);
        // FileMode.Create truncates an existing file, so a sequential save rewrites the whole
        // file.
        return new BinaryWriter(File.Open(filename, FileMode.Create, FileAccess.ReadWrite));
    }
    public virtual FileStream FileSeekLoad(string filename)
    {
        string directoryName = Path.GetDirectoryName(filename);
        if (!Directory.Exists(directoryName)) Directory.CreateDirectory(directoryName);
        return new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Read);
    }
    public virtual FileStream FileSeekSave(string filename)
    {
        string directoryName = Path.GetDirectoryName(filename);
        if (!Directory.Exists(directoryName)) Directory.CreateDirectory(directoryName);
        // No truncation here, so seek saves overwrite bytes in place and keep everything outside
        // the written ranges.
        return new FileStream(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
    }
    public virtual void Main()
    {
    }
}
