/*
 * Moves a pusher body back and forth along z. Each physics step, FixedUpdate has NormalPush
 * compute a target z and passes it to Rigidbody.MovePosition, keeping the current x and y. The
 * tuning and phase fields are static, so every instance shares them, and each Awake resets them.
 * PowerPush is a separate three-phase stroke driven by the shared state value.
 */
using UnityEngine;

[System.Serializable]
public class MovePusher : MonoBehaviour
{
    [System.NonSerialized]
    public static float min_z = 7.0f;
    [System.NonSerialized]
    public static float speed = 1.5f;
    [System.NonSerialized]
    public static float min_z_power = 0;
    public float max_z;
    [System.NonSerialized]
    public static float min;
    [System.NonSerialized]
    public static int state;
    float mm;

    public float time;
    [System.NonSerialized]
    public static int power_cnt;
    [System.NonSerialized]
    public static float move;
    float pos_z;

    public virtual void Awake()
    {
        useGUILayout = false;
        min = min_z;
        pos_z = transform.position.z;
        move = speed;
        power_cnt = 0;
        mm = 0;
    }
    public void FixedUpdate()
    {
        NormalPush();

        Rigidbody _rigidbody = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
        _rigidbody.MovePosition(new Vector3(transform.position.x, transform.position.y, pos_z));

    }

    public virtual void NormalPush()
    {
        // z_ha is half the travel span, so the sine swings pos_z between min_z and max_z. With
        // min_z 7 and max_z 11, z_ha is 2 and pos_z = 9 + 2·sin(t+1), which cycles between 7 and
        // 11 about every 6.28 seconds.
        float z_ha = (max_z - min_z) * 0.5f;
        pos_z = min_z + (z_ha) + (z_ha) * Mathf.Sin(Time.time + 1);
    }
    public virtual void PowerPush()
    {
        // Phase 0 pushes forward and raises the speed every step, then clamps at max_z and records
        // the time. Phase 1 holds for 0.5 s. Phase 2 retracts at twice the base speed down to min,
        // then restarts phase 0 from rest while power_cnt is still above zero.
        switch (state){
            case 0:
                pos_z += move * Time.fixedDeltaTime;
                move += speed * 0.1f;
                if (pos_z > max_z)
                {
                    pos_z = max_z;
                    time = Time.time;
                    state = 1;
                }
                break;
            case 1:
                if (Time.time - time > 0.5f) 
                { 
                    move = -speed * 2.0f;
                    state = 2;
                }
                break;
            case 2:
                pos_z += move * Time.fixedDeltaTime;
                if (pos_z < min)
                {
                    pos_z = min;
                    power_cnt--;
                    if (power_cnt > 0)
                    {
                        state = 0;
                        move = 0;
                    }
                    else move = speed;
                }
                break;
        }
    }

    public static void PowerUp()
    {
    }
}
