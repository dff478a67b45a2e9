/*
 * Shakes the main camera through a single shared instance. TowerShake.Req sets the duration and
 * starts the shake. Update then jitters the camera's x and y around the position saved in Start
 * until the time runs out. On the following frame it puts the camera back, unless StageManage
 * reports an active wave.
 */
using UnityEngine;

[System.Serializable]
public class TowerShake : MonoBehaviour
{
    [System.NonSerialized]
    private static TowerShake instance;

    int state;
    Camera cam;
    Vector3 cam_pos;
    float cam_shake;
    float shakesec;
    float shakecnt;
    /// <summary>
    /// Does nothing when no instance exists.
    /// </summary>
    public static void Req(float sec)
    {
        if (instance != null)
        {
            instance.shakesec = sec;
            instance.shakecnt = 0;
            instance.state = 1;
        }
    }
    public virtual void Awake()
    {
        // The first instance becomes the shared one, and any later one destroys its own
        // GameObject.
        if (instance == null) instance = (TowerShake)gameObject.GetComponent(typeof(TowerShake));
        else Destroy(gameObject);
    }

    public virtual void Start()
    {
        cam_shake = 0.001f;
        GameObject gamecam = GameObject.Find("Main Camera");
        if (gamecam != null)
        {
            cam = (Camera)gamecam.GetComponent(typeof(Camera));
            if (cam != null)
            {
                // Only x and y are saved. The shake moves these two axes and keeps the camera's
                // current z.
                cam_pos.x = cam.transform.position.x;
                cam_pos.y = cam.transform.position.y;
            }
        }
        state = 0;
    }
    public virtual void Update()
    {
        switch (state)
        {
            case 1:
                shakecnt += Time.deltaTime;
                if (shakecnt >= shakesec)
                {
                    state++;
                }
                Shake();
                break;
            case 2:
                // While a wave is active, the camera is not restored, and the state still returns
                // to idle.
                if (StageManage.CheckTunami() == 0)
                {
                    cam.transform.position = new Vector3(cam_pos.x, cam.transform.position.y, cam.transform.position.z);
                    cam.transform.position = new Vector3(cam.transform.position.x, cam_pos.y, cam.transform.position.z);
                }
                state = 0;
                break;
        }
    }
    public virtual void Shake()
    {
        if (cam != null)
        {
            // The offset is a random value in ±cam_shake/2 on each axis. The amplitude grows by
            // 0.001 per frame up to 0.2. It is reset only in Start, so the growth carries over
            // between requests.
            cam.transform.position = new Vector3(
                cam_pos.x + ((Random.value - 0.5f) * cam_shake),
                cam.transform.position.y, cam.transform.position.z);
			cam.transform.position = new Vector3(
                cam.transform.position.x,
                cam_pos.y + ((Random.value - 0.5f) * cam_shake),
                cam.transform.position.z);
            cam_shake += 0.001f;
            if (cam_shake >= 0.2f) cam_shake = 0.2f;
        }
    }
}
