/*
 * Treats a Fire1 press as a drag. The press sets start and end to the mouse position with z
 * cleared, and holding the button moves the end. CheckClick reports a click only on the release
 * frame.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonClick : MonoBehaviour
{
    [NonSerialized]
    public static Vector3 start_pos;
    [NonSerialized]
    public static Vector3 end_pos;

    public virtual void Awake()
    {
        start_pos = Vector3.zero;
        end_pos = Vector3.zero;
        return;
    }

    public virtual void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            start_pos = Input.mousePosition;
            start_pos.z = 0;
            end_pos = start_pos;
        }
        else if (Input.GetButton("Fire1"))
        {
            end_pos = Input.mousePosition;
            end_pos.z = 0;
        }
        return;
    }
    public static bool CheckClick()
    {
        if (!Input.GetButtonUp("Fire1")) return false;
        // On release, GetButton is already false, so end_pos still holds the last held frame's
        // position. Example: press at (100,200), last held at (100.5,200) gives distance 0.5,
        // which counts as a click.
        return (Vector3.Distance(start_pos, end_pos) < 1f);
    }
    public virtual void Main()
    {
    }
}
