// Stand-in for the UnityScript runtime the converted scripts still use: UnityScript.Lang.Array (empty, or
// made with a length, every item null), UnityScript.Lang.UnityBuiltins (parseInt), and the namespaces Boo.Lang and
// Boo.Lang.Runtime that files import (one placeholder type each: nothing else is used from them).
using System;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly int length;

        public Array() { }
        /// <summary>An array of the given length, every item null.</summary>
        public Array(int length) { this.length = length; }

        /// <summary>A typed array of the same length, every item at the type's default (0, false, null, a zero struct).</summary>
        public System.Array ToBuiltin(Type type) { return System.Array.CreateInstance(type, length); }
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
    }
}

namespace Boo.Lang
{
    /// <summary>Placeholder: the scripts only import this namespace.</summary>
    public static class Builtins { }
}

namespace Boo.Lang.Runtime
{
    /// <summary>Placeholder: the scripts only import this namespace.</summary>
    public static class RuntimeServices { }
}
