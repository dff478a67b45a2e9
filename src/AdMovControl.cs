using System;

using UnityEngine;
/// <summary>
/// Behaviour with no per-frame work.
/// </summary>
[Serializable()]
public class AdMovControl : MonoBehaviour
{
    // Update is called once per frame
    void Update() {
    }

    public virtual void Main() {
    }
}
