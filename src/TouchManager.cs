/*
 * Tracks touches once per frame through a single static instance. Update compares the touch count
 * with last frame's to count new and released touches. It also counts moving touches and copies up
 * to ten touch positions. The static ButtonDown and GetPosition read those values on Android and
 * iPhone and use the mouse on other platforms.
 */
using System;
using UnityEngine;

[Serializable()]
public class TouchManager : MonoBehaviour
{
  int touchcount;
  int touchTrg;
  int touchRel;
  int touchMove;
  int touchMax;
  Vector3[] touchPos;

  [NonSerialized]
  public static TouchManager instance;

  public TouchManager()
  {
    touchMax = 10;
  }

  public virtual void Awake()
  {
    // The first TouchManager to wake becomes the instance; any later one destroys its own
    // GameObject.
    if (instance == null) instance = (TouchManager)gameObject.GetComponent(typeof(TouchManager));
    else UnityEngine.Object.DestroyObject(gameObject);
  }

  public virtual void Start()
  {
    touchcount = 0;
    touchTrg = 0;
    touchRel = 0;
    touchPos = new Vector3[touchMax];
    int i;
    i = 0;
    for (; i < touchMax; i++)
    {
      touchPos[i] = new Vector3(0f, 0f, 0f);
    }
  }

  public virtual void Update()
  {
    bool stopFlg;
    stopFlg = false;
    if (touchcount < Input.touchCount)
    {
      // Only changes in the count are seen: going from 1 to 3 touches gives touchTrg 2 and
      // touchRel 0, and going from 3 to 1 gives touchRel 2.
      touchTrg = Input.touchCount - touchcount;
      stopFlg = true;
    }
    else
    {
      touchTrg = 0;
    }

    if (Input.touchCount < touchcount)
    {
      touchRel = touchcount - Input.touchCount;
      stopFlg = true;
    }
    else
    {
      touchRel = 0;
    }

    touchcount = Input.touchCount;
    if (stopFlg)
    {
    }

    touchMove = 0;
    int i;
    i = 0;
    for (; i < touchMax; i++)
    {
      // Slots are cleared every frame, so unused ones read as zero.
      touchPos[i].x = 0f;
      touchPos[i].y = 0f;
      touchPos[i].z = 0f;
    }

    int k;
    k = 0;
    for (; k < Input.touchCount; k++)
    {
      Touch t;
      t = Input.touches[k];
      if (t.phase == TouchPhase.Moved) touchMove++;
      // Touches beyond the tenth still count toward touchMove but are not stored; each stored
      // position becomes x and y with z 0.
      if (k < touchMax) touchPos[k] = (Vector3)t.position;
    }
  }

  public static TouchManager getInstance()
  {
    return instance;
  }

  public static bool  ButtonDown () {
		bool pressed;
		if (Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer) {
			// Needs an awoken instance on mobile; true only in a frame where the touch count
			// rises.
			if (getInstance ().touchTrg > 0) {
				pressed = true;
			} else pressed = false;
		} else {
			pressed = Input.GetMouseButtonDown (0);
		} 
    return pressed;
	}

  public static Vector3 GetPosition()
  {
    Vector3 r;
    if (Application.platform == RuntimePlatform.Android ||
      Application.platform == RuntimePlatform.IPhonePlayer)
    {
      // The first touch's screen position, or zero when nothing is touching the screen.
      r = getInstance().touchPos[0];
    }
    else
    {
      // Mouse position in screen pixels, with the origin at the bottom left like touch positions.
      r = Input.mousePosition;
    }
    return r;
  }

  public virtual void Main()
  {
  }

}
