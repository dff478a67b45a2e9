/*
 * Builds a trail of 16 transforms behind this object. Start uses the laser transform as the head
 * and clones it 15 times. FixedUpdate moves each point 80% of the way toward the one before it in
 * x and y and pins z to this object's z. SetPos collapses every point onto this object.
 */
using System;
using UnityEngine;

[Serializable()]
public class LaserGuid : MonoBehaviour
{
  public Transform laser;
  int max;
  Transform[] laser_point;

  public LaserGuid()
  {
    max = 16;
  }

  // Use this for initialization
  public virtual void Start()
  {
    int i;
    laser_point = new Transform[max];
    // The head is the assigned laser transform itself, not a clone, so it is also moved every
    // fixed step.
    laser_point[0] = laser;
    for (i = 1; i < max; i++)
    {
      // Clones start at this object's pose and are not parented, so they move only through
      // FixedUpdate.
      laser_point[i] = (Transform)UnityEngine.Object.Instantiate((UnityEngine.Object)laser, transform.position, transform.rotation);
    }
  }

  public virtual void FixedUpdate()
  {
    int i;
    laser_point[0].transform.position = transform.position;
    for (i = 1; i < max; i++)
    {
      Vector3 prePos;
      prePos = laser_point[i - 1].transform.position;
      Vector3 vec;
      // Points are processed in order, so each one chases its predecessor's already updated
      // position; e.g. a predecessor at x 10 and a point at x 0 puts the point at x 8 this step.
      vec = prePos - laser_point[i].transform.position;
      float x;
      x = laser_point[i].transform.position.x + vec.x * 0.8f;
      Vector3 pos0;
      pos0 = laser_point[i].transform.position;
      pos0.x = x;
      laser_point[i].transform.position = pos0;
      float y;
      y = laser_point[i].transform.position.y + vec.y * 0.8f;
      Vector3 pos1;
      pos1 = laser_point[i].transform.position;
      pos1.y = y;
      laser_point[i].transform.position = pos1;
      float z;
      z = transform.position.z;
      Vector3 pos2;
      pos2 = laser_point[i].transform.position;
      pos2.z = z;
      laser_point[i].transform.position = pos2;
    }
  }

  public virtual void SetPos()
  {
    int i;
    for (i = 0; i < max; i++)
    {
      laser_point[i].transform.position = transform.position;
    }
  }

  public virtual void Main()
  {

  }

}
