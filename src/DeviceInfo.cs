using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// What the scripts need to know about the phone. The GUI's pixel numbers are laid out for a
/// 320x480 screen; ResolutionWidth and ResolutionHeight are the factors from that layout to the
/// real screen (1 on a 320x480 phone, 2 on a 640x960 one), read fresh from Screen each time.
/// </summary>
[Serializable]
public class DeviceInfo : MonoBehaviour
{
	//言語
	public static class LANGUAGE
	{
		public const int JAPAN = 0;
	}

	// iPhone版なら1 (this is the Android app)
	[NonSerialized]
	public static int iPhoneApp = 0;

	public static float ResolutionWidth
	{
		get { return Screen.width / 320.0f; }
	}
	public static float ResolutionHeight
	{
		get { return Screen.height / 480.0f; }
	}

	// 端末の言語：日本語なら0、それ以外は1 (English texts)
	public static int Language()
	{
		if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja") return LANGUAGE.JAPAN;
		return 1;
	}
}
