using System;
using System.IO;
using UnityEngine;

/// <summary>
/// A side file of strings beside the save, named by its key under the persistent data path:
/// FileSave opens it for writing (emptied), FileSaveString appends a string, FileSaveClose
/// writes it out; FileLoad opens it for reading (false when there is none), FileLoadString
/// reads the strings back in order (null past the end), FileLoadClose closes it.
/// </summary>
public class SecureFile
{
	static SecureFile instance;

	BinaryWriter binWrite;
	BinaryReader binRead;

	public static SecureFile getInstance()
	{
		if (instance == null) instance = new SecureFile();
		return instance;
	}

	string FilePath(string key)
	{
		return String.Concat(Application.persistentDataPath, "/", key);
	}

	public void FileSave(string key)
	{
		FileSaveClose();
		string filename = FilePath(key);
		string directoryName = Path.GetDirectoryName(filename);
		if (!Directory.Exists(directoryName)) Directory.CreateDirectory(directoryName);
		binWrite = new BinaryWriter(File.Open(filename, FileMode.Create, FileAccess.Write));
	}
	public void FileSaveString(string data)
	{
		if (binWrite == null) return;
		binWrite.Write(data);
	}
	public void FileSaveClose()
	{
		if (binWrite == null) return;
		binWrite.Close();
		binWrite = null;
	}

	public bool FileLoad(string key)
	{
		FileLoadClose();
		string filename = FilePath(key);
		if (!File.Exists(filename)) return false;
		binRead = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read));
		return true;
	}
	public string FileLoadString()
	{
		if (binRead == null) return null;
		if (binRead.BaseStream.Position >= binRead.BaseStream.Length) return null;
		return binRead.ReadString();
	}
	public void FileLoadClose()
	{
		if (binRead == null) return;
		binRead.Close();
		binRead = null;
	}
}
