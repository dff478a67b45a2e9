// Stand-in for the UnityScript runtime the converted scripts still use: UnityScript.Lang.Array (a growable
// list of objects), UnityScript.Lang.UnityBuiltins (parseInt, parseFloat), and the namespaces Boo.Lang and
// Boo.Lang.Runtime that files import (one placeholder type each: nothing else is used from them).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();

        public Array() { }
        /// <summary>An array of the given length, every item null.</summary>
        public Array(int length) { for (int i = 0; i < length; i++) items.Add(null); }

        public int length
        {
            get { return items.Count; }
            set
            {
                if (value < items.Count) items.RemoveRange(value, items.Count - value);
                else while (items.Count < value) items.Add(null);
            }
        }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }

        public void Add(object value) { items.Add(value); }
        /// <summary>Adds at the end; the new length.</summary>
        public int Push(object value) { items.Add(value); return items.Count; }
        public object Pop()
        {
            if (items.Count == 0) return null;
            var v = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            return v;
        }
        public object Shift()
        {
            if (items.Count == 0) return null;
            var v = items[0];
            items.RemoveAt(0);
            return v;
        }
        public void Clear() { items.Clear(); }
        public void RemoveAt(int index) { items.RemoveAt(index); }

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

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override string ToString() { return string.Join(",", items); }
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
        public static int parseInt(float value) { return (int)value; }
        public static int parseInt(double value) { return (int)value; }
        public static int parseInt(int value) { return value; }
        public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
        public static float parseFloat(float value) { return value; }
        public static float parseFloat(double value) { return (float)value; }
        public static float parseFloat(int value) { return value; }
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
