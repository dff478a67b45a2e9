using System;
using UnityEngine;

/// <summary>
/// Language numbers as DeviceInfo.Language() returns them.
/// </summary>
[Serializable]
public class LanguageDefin : MonoBehaviour
{
	public const int Japanese = DeviceInfo.LANGUAGE.JAPAN;
}
