/*
 * Static store of Japanese shop and item description text. Each accessor returns its static field,
 * so any assignment to a field at runtime changes what later calls return.
 */
using System;
using UnityEngine;

[Serializable]
public class TextManage : MonoBehaviour
{
    [NonSerialized]
    public static string coin30_jp = "コインを30枚購入します。";
    [NonSerialized]
    public static string coin30_en = "Text";
    [NonSerialized]
    public static string coin50_jp = "コインを50枚購入します。";
    [NonSerialized]
    public static string coin100_jp = "コインを100枚購入します。";
    [NonSerialized]
    public static string coin300_jp = "コインを300購入します。";
    [NonSerialized]
    public static string coin2000_jp = "コインを2000枚購入します。";
    [NonSerialized]
    public static string vacum_jp = "画面上のプライズを\n吸い取るステキアイテム";

    /// <summary>
    /// Returns the Japanese text of the 30-coin purchase; coin30_en is never read by any accessor
    /// here.
    /// </summary>
    public static string Coin30()
    {
        return coin30_jp;
    }
    public static string Coin50()
    {
        return coin50_jp;
    }
    public static string Coin100()
    {
        return coin100_jp;
    }
    public static string Coin300()
    {
        return coin300_jp;
    }
    public static string Coin2000()
    {
        return coin2000_jp;
    }
    /// <summary>
    /// Returns the description for the vacuum item; the embedded newline splits it over two lines.
    /// </summary>
    public static string Vacum()
    {
        return vacum_jp;
    }
    public virtual void Main()
    {
    }
}
