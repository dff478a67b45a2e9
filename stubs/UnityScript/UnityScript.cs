// Stand-in for the UnityScript runtime the converted scripts still use: UnityScript.Lang.Array (a growable
// list of objects), UnityScript.Lang.UnityBuiltins (parseInt), and the namespaces Boo.Lang and
// Boo.Lang.Runtime that files import (one placeholder type each: nothing else is used from them).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public Array() { }
        /// <summary>An array of the given length, every item null.</summary>
        public Array(int length) { for (int i = 0; i < length; i++) items.Add(null); }

        /// <summary>
        /// A typed array of the same length: each item converted to the type, null items left at the type's
        /// default (0, false, null, a zero struct).
        /// </summary>
        public System.Array ToBuiltin(Type type)
        {
            var result = System.Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                var v = items[i];
                if (v == null) continue;
                if (type.IsInstanceOfType(v)) result.SetValue(v, i);
                else result.SetValue(Convert.ChangeType(v, type, CultureInfo.InvariantCulture), i);
            }
            return result;
        }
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
