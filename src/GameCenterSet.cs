using System;
using UnityEngine;

/// <summary>
/// Empty placeholder component with no behaviour of its own.
/// </summary>
[Serializable()]
public class GameCenterSet : MonoBehaviour
{
  // Use this for initialization
  public virtual void Start()
  {
  }

  // Update is called once per frame
  public virtual void Update()
  {
  }

  public virtual void Main()
  {
  }

}
