// Stand-in for the UnityScript runtime the converted scripts still use: UnityScript.Lang.Array (made empty)
// and UnityScript.Lang.UnityBuiltins (parseInt).
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array
    {
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
    }
}
