// Stand-in for the more-apps link (MelletiaAd): opening it is logged with Debug.Log; no browser opens.
using UnityEngine;

public class MelletiaAd
{
    public static void MoreClickURL()
    {
        Debug.Log("More apps: link opened");
    }
}
