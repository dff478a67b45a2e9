// Stand-in for the more-apps link (MelletiaAd): opening it is logged with Debug.Log; no browser opens.
using UnityEngine;

public class MelletiaAd
{
    /// <summary>How many times the link was opened in this run.</summary>
    public static int OpenCount { get; private set; }

    public static void MoreClickURL()
    {
        OpenCount++;
        Debug.Log("More apps: link opened");
    }
}
