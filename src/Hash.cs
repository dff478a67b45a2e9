/*
 * Hashes text with MD5 and writes the 16 digest bytes as hex, two characters each through x2, so a
 * byte 0x0a becomes 0a.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

[Serializable]
public class Hash : MonoBehaviour
{
	// 文字列のMD5 (UTF-8), 32 lowercase hex digits
	public static string GetMD5(string str)
	{
		byte[] bytes = MD5.HashData(Encoding.UTF8.GetBytes(str));
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < bytes.Length; i++) sb.Append(bytes[i].ToString("x2"));
		return sb.ToString();
	}
}
