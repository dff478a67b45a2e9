/*
 * Counts objects caught by this trigger into timed chains and turns every full chain into a queued
 * spawn of an item or prize on one of six drop lanes. OnTriggerEnter handles each catch: it plays
 * an effect, updates the chain counters and popups, and calls Create_Prize_Item to advance
 * queue_front. FixedUpdate consumes that queue one entry per interval by advancing queue_back,
 * picking a prefab from the tier chosen by the shared static item_create_cnt. The static MyObj,
 * set in Awake, lets other scripts queue spawns through CreateItem, and ItemCreateCount advances
 * the tier counter.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
[Serializable]
public class GetMedal : MonoBehaviour
{
    /// <summary>
    /// Catches needed for a spawn. Because medal_cnt restarts at 1 rather than 0, the first spawn
    /// comes on the 4th catch of a chain and each later one every 3 catches (7th, 10th, ...).
    /// </summary>
    int medal_cnt_max;
    int medal_cnt;

    /// <summary>
    /// Chain step that selects the popup pair in OnTriggerEnter; cleared together with medal_cnt
    /// when the chain times out.
    /// </summary>
    int medal_get_pop_cnt;
    /// <summary>
    /// Selects the spawn tier in FixedUpdate. Only ItemCreateCount raises it, and only the prize
    /// tier resets it to 0.
    /// </summary>
    [NonSerialized] public static int item_create_cnt;

    /// <summary>
    /// Seconds allowed between catches before FixedUpdate ends the chain; chain_sec holds Time.time
    /// of the latest catch.
    /// </summary>
    float chain_sec_max;
    float chain_sec;

    public GetMedal() {
        medal_cnt_max = 4;
        chain_sec_max = 2;
        this.line = new Vector3(- 16, 4.5f, 3.5f);
        this.line_ofs_y = - 1;
        this.line_ofs_z = - 2;
        this.queue_max = 128;
        this.def_sec = 2.5f;
        this.sub_sec = 0.7f;
        this.lv_max = 100;
        this.line_max = 6;
        this.item_max = 6;
        this.item2_max = 3;
        this.prize_max = 42;
        this.item_rate = new int[]{35, 45, 50, 85, 95, 100};
    }

    /// <summary>
    /// Base drop position. Awake offsets y by line_ofs_y for the second height and z by line_ofs_z
    /// for each lane pair.
    /// </summary>
    Vector3 line;

    float line_ofs_y;

    float line_ofs_z;

    /// <summary>
    /// Ring indices: pending spawns = (queue_front - queue_back) mod queue_max, and equal indices
    /// mean nothing is queued.
    /// </summary>
    int queue_max;

    int queue_front;

    int queue_back;

    /// <summary>
    /// Seconds until the next spawn may happen. It keeps going negative while the queue is empty,
    /// so a newly queued spawn fires on the next physics step.
    /// </summary>
    float queue_cnt;

    float def_sec;

    float sub_sec;

    /// <summary>
    /// Upper clamp applied to Exp.GetLevel() when shortening the spawn interval.
    /// </summary>
    int lv_max;
    /// <summary>
    /// Needs at least five entries: index 0 pairs with 1..3 for chain steps 1..3, and index 4 is
    /// shown alone for step 4.
    /// </summary>
    public Transform[] popup;

    Transform pop_obj1;

    Transform pop_obj2;
    public Transform item1;

    public Transform item2;

    public Transform item3;

    public Transform item4;

    public Transform item5;

    public Transform item6;

    public Transform item7;

    public Transform item8;

    public Transform item9;
    public Transform prize11;

    public Transform prize12;

    public Transform prize13;

    public Transform prize14;

    public Transform prize15;

    public Transform prize16;

    public Transform prize21;

    public Transform prize22;

    public Transform prize23;

    public Transform prize24;

    public Transform prize25;

    public Transform prize26;

    public Transform prize31;

    public Transform prize32;

    public Transform prize33;

    public Transform prize34;

    public Transform prize35;

    public Transform prize36;

    public Transform prize41;

    public Transform prize42;

    public Transform prize43;

    public Transform prize44;

    public Transform prize45;

    public Transform prize46;

    public Transform prize51;

    public Transform prize52;

    public Transform prize53;

    public Transform prize54;

    public Transform prize55;

    public Transform prize56;

    public Transform prize61;

    public Transform prize62;

    public Transform prize63;

    public Transform prize64;

    public Transform prize65;

    public Transform prize66;
    public Transform prize71;

    public Transform prize72;

    public Transform prize73;

    public Transform prize74;

    public Transform prize75;

    public Transform prize76;
    public Transform tower5;
    public Transform tower10;

    int line_max;

    int line_idx;

    Vector3[] line_tbl;

    int item_max;

    Transform[] item_tbl;

    int item2_max;

    Transform[] item2_tbl;

    int prize_max;

    Transform[] prize_tbl;

    /// <summary>
    /// Cumulative thresholds for the weighted pick. With r from 0 to 99, index 0 covers 0–35 (36%),
    /// 1 covers 36–45, 2 covers 46–50, 3 covers 51–85, 4 covers 86–95 and 5 covers 96–99.
    /// </summary>
    int[] item_rate;

    public void Awake() {
        useGUILayout = false;
        // Three lane pairs with two heights each. The local lv_max here is the height count 2 and
        // hides the level-cap field of the same name.
        int li_max = this.line_max / 2;
        int lv_max = 2;
        this.line_idx = 0;
        this.line_tbl = new Vector3[this.line_max];
        int line_ii = 0;
        for (; line_ii < li_max; line_ii++) {
            int line_jj = 0;
            for (; line_jj < lv_max; line_jj++) {
                // The index is pair*2+height. For example, pair 1 at height 1 gives entry 3 at
                // (-16, 3.5, 1.5), and the three pairs sit at z 3.5, 1.5 and -0.5.
                this.line_tbl[(line_ii) * (lv_max) + (line_jj)] = new Vector3(this.line.x, this.line.y + (this.line_ofs_y) * (line_jj), this.line.z + (line_ii) * (this.line_ofs_z));
            }
        }

        var item_cnt = 0;

        // Fill order fixes the indices that item_rate and the random picks refer to, and each
        // array size must match the number of assignments below.
        this.item_tbl = new Transform[this.item_max];
        this.item_tbl[item_cnt++] = this.item1;
        this.item_tbl[item_cnt++] = this.item2;
        this.item_tbl[item_cnt++] = this.item3;
        this.item_tbl[item_cnt++] = this.item4;
        this.item_tbl[item_cnt++] = this.item5;
        this.item_tbl[item_cnt++] = this.item6;

        item_cnt = 0;
        this.item2_tbl = new Transform[this.item2_max];
        this.item2_tbl[item_cnt++] = this.item7;
        this.item2_tbl[item_cnt++] = this.item8;
        this.item2_tbl[item_cnt++] = this.item9;

        item_cnt = 0;
        this.prize_tbl = new Transform[this.prize_max];
        this.prize_tbl[item_cnt++] = this.prize11;
        this.prize_tbl[item_cnt++] = this.prize12;
        this.prize_tbl[item_cnt++] = this.prize13;
        this.prize_tbl[item_cnt++] = this.prize14;
        this.prize_tbl[item_cnt++] = this.prize15;
        this.prize_tbl[item_cnt++] = this.prize16;
        this.prize_tbl[item_cnt++] = this.prize21;
        this.prize_tbl[item_cnt++] = this.prize22;
        this.prize_tbl[item_cnt++] = this.prize23;
        this.prize_tbl[item_cnt++] = this.prize24;
        this.prize_tbl[item_cnt++] = this.prize25;
        this.prize_tbl[item_cnt++] = this.prize26;
        this.prize_tbl[item_cnt++] = this.prize31;
        this.prize_tbl[item_cnt++] = this.prize32;
        this.prize_tbl[item_cnt++] = this.prize33;
        this.prize_tbl[item_cnt++] = this.prize34;
        this.prize_tbl[item_cnt++] = this.prize35;
        this.prize_tbl[item_cnt++] = this.prize36;

        this.prize_tbl[item_cnt++] = this.prize41;
        this.prize_tbl[item_cnt++] = this.prize42;
        this.prize_tbl[item_cnt++] = this.prize43;
        this.prize_tbl[item_cnt++] = this.prize44;
        this.prize_tbl[item_cnt++] = this.prize45;
        this.prize_tbl[item_cnt++] = this.prize46;

        this.prize_tbl[item_cnt++] = this.prize51;
        this.prize_tbl[item_cnt++] = this.prize52;
        this.prize_tbl[item_cnt++] = this.prize53;
        this.prize_tbl[item_cnt++] = this.prize54;
        this.prize_tbl[item_cnt++] = this.prize55;
        this.prize_tbl[item_cnt++] = this.prize56;

        this.prize_tbl[item_cnt++] = this.prize61;
        this.prize_tbl[item_cnt++] = this.prize62;
        this.prize_tbl[item_cnt++] = this.prize63;
        this.prize_tbl[item_cnt++] = this.prize64;
        this.prize_tbl[item_cnt++] = this.prize65;
        this.prize_tbl[item_cnt++] = this.prize66;

        this.prize_tbl[item_cnt++] = this.prize71;
        this.prize_tbl[item_cnt++] = this.prize72;
        this.prize_tbl[item_cnt++] = this.prize73;
        this.prize_tbl[item_cnt++] = this.prize74;
        this.prize_tbl[item_cnt++] = this.prize75;
        this.prize_tbl[item_cnt++] = this.prize76;
        this.medal_get_pop_cnt = 0;

        this.medal_cnt = 0;

        GetMedal.item_create_cnt = 0;

        // Static handle used by CreateItem; a GetMedal that runs Awake later replaces it.
        GetMedal.MyObj = (GetMedal)this.gameObject.GetComponent("GetMedal");
    }

    public void FixedUpdate() {
        // A gap longer than chain_sec_max since the last catch ends the chain and clears the
        // popups.
        if ((this.medal_cnt > 0) && ((Time.time - this.chain_sec) > this.chain_sec_max)) {
            this.medal_cnt = 0;

            this.medal_get_pop_cnt = 0;
            this.DestroyPopObj();
        }

        // Time.deltaTime inside FixedUpdate is the fixed step, so this counts down the spawn
        // interval in physics time.
        this.queue_cnt -= Time.deltaTime;
        if (this.queue_cnt > 0) {
            return;
        }

        if (this.queue_back != this.queue_front) {
            int r = 0;
            int i = 0;

            Transform clone = null;
            // Tier by item_create_cnt: 0–5 weighted from item_tbl, 6 uniform from item2_tbl, 7–11
            // weighted from item_tbl, and 12 or more uniform from prize_tbl with a reset to 0.
            if (GetMedal.item_create_cnt < 6) {
                r = Random.Range(0, 100);
                // The first threshold at or above r picks the index. For example, r = 40 passes 35
                // and stops at 45, giving item 1.
                for (i = 0; i < item_rate.Length; i++) {
                    if (r <= item_rate[i]) {
                        break;
                    }
                }

                if (i >= this.item_max) {
                    i = this.item_max - 1;
                }

                clone = Instantiate(this.item_tbl[i], this.line_tbl[this.line_idx], Quaternion.Euler(0, 0, 0)) as Transform;

                // Item and prize prefabs are turned 270 degrees on x; item2 prefabs are turned 90.
                clone.localEulerAngles = new Vector3(270, 0, 0);
            } else if (GetMedal.item_create_cnt < 7) {
                i = Random.Range(0, this.item2_max);
                if (i >= this.item2_max) {
                    i = this.item2_max - 1;
                }

                clone = Instantiate(this.item2_tbl[i], this.line_tbl[this.line_idx], Quaternion.Euler(0, 0, 0)) as Transform;

                clone.localEulerAngles = new Vector3(90, 0, 0);
            } else if (GetMedal.item_create_cnt < 12) {
                r = Random.Range(0, 100);
                for (i = 0; i < item_rate.Length; i++) {
                    if (r <= item_rate[i]) {
                        break;
                    }
                }

                if (i >= this.item_max) {
                    i = this.item_max - 1;
                }

                clone = Instantiate(this.item_tbl[i], this.line_tbl[this.line_idx], Quaternion.Euler(0, 0, 0)) as Transform;

                clone.localEulerAngles = new Vector3(270, 0, 0);
            } else {
                GetMedal.item_create_cnt = 0;

                i = Random.Range(0, this.prize_max);
                if (i >= this.prize_max) {
                    i = this.prize_max - 1;
                }

                clone = Instantiate(this.prize_tbl[i], this.line_tbl[this.line_idx], Quaternion.Euler(0, 0, 0)) as Transform;

                clone.localEulerAngles = new Vector3(270, 0, 0);
            }

            // Every spawned prefab must carry a PrizeMover in its hierarchy. MoveStart starts its
            // motion from the lane position.
            PrizeMover pm = (PrizeMover)clone.GetComponentInChildren(typeof(PrizeMover));
            pm.MoveStart();
            // Lanes are used in turn 0..5, so two consecutive spawns never share a lane.
            this.line_idx = (this.line_idx + 1) % this.line_max;
            this.queue_back = (this.queue_back + 1) % this.queue_max;

            float lv = Exp.GetLevel();
            if (lv > this.lv_max) {
                lv = this.lv_max;
            }

            // The interval shrinks linearly with level. Level 0 gives 2.5 s, level 50 gives 2.5 -
            // 0.7*50/100 = 2.15 s, and level 100 or above gives 1.8 s.
            this.queue_cnt = this.def_sec - ((this.sub_sec) * lv) / this.lv_max;
        }
    }

    public void OnTriggerEnter(Collider other) {
        GC.Count();
        // The caught object is sent GetItem before removal. Destroy takes effect at the end of the
        // frame, so its position is still readable below.
        other.gameObject.SendMessage("GetItem");
        Destroy(other.gameObject);

        Vector3 pos = other.gameObject.transform.position;
        // The effect uses the catch x and z but a random y from -5 to -4.
        pos.y = - Random.Range(4f, 5f);
        // The effect variant is chosen by the caught object's name; any other name gets the
        // default effect.
        if (other.gameObject.name == "blue") {
            EffectMain.Hashira2Effect(pos);
        } else if (other.gameObject.name == "red") {
            EffectMain.Hashira3Effect(pos);
        } else if (other.gameObject.name == "rainbow") {
            EffectMain.Hashira4Effect(pos);
        } else {
            EffectMain.HashiraEffect(pos);
        }


        this.medal_cnt++;
        this.medal_get_pop_cnt++;

        this.chain_sec = Time.time;

        // Reaching medal_cnt_max queues one spawn and restarts the count at 1.
        if (this.medal_cnt >= this.medal_cnt_max) {
            this.medal_cnt = 1;

            this.Create_Prize_Item();
        }

        // Steps 1 to 3 replace both popups with popup[0] plus popup[step], and step 4 shows
        // popup[4] alone. Beyond step 4 the last popup stays until the chain ends.
        switch(this.medal_get_pop_cnt) {
        case 1:
            this.DestroyPopObj();

            this.pop_obj1 = GameObject.Instantiate(this.popup[0], Vector3.zero, Quaternion.identity) as Transform;

            this.pop_obj2 = GameObject.Instantiate(this.popup[1], Vector3.zero, Quaternion.identity) as Transform;
            break;
        case 2:
            this.DestroyPopObj();

            this.pop_obj1 = GameObject.Instantiate(this.popup[0], Vector3.zero, Quaternion.identity) as Transform;

            this.pop_obj2 = GameObject.Instantiate(this.popup[2], Vector3.zero, Quaternion.identity) as Transform;
            break;
        case 3:
            this.DestroyPopObj();

            this.pop_obj1 = GameObject.Instantiate(this.popup[0], Vector3.zero, Quaternion.identity) as Transform;

            this.pop_obj2 = GameObject.Instantiate(this.popup[3], Vector3.zero, Quaternion.identity) as Transform;
            break;
        case 4:
            this.DestroyPopObj();

            this.pop_obj1 = GameObject.Instantiate(this.popup[4], Vector3.zero, Quaternion.identity) as Transform;
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Queues one spawn by advancing the ring's write index; FixedUpdate picks it up.
    /// </summary>
    public virtual void Create_Prize_Item() {
        this.queue_front = (this.queue_front + 1) % this.queue_max;
    }

    /// <summary>
    /// Destroys whichever popups exist and nulls the fields, so a second call does nothing.
    /// </summary>
    public virtual void DestroyPopObj() {
        if (this.pop_obj1 != null) {
            Destroy(this.pop_obj1.gameObject);

            this.pop_obj1 = null;
        }

        if (this.pop_obj2 != null) {
            Destroy(this.pop_obj2.gameObject);

            this.pop_obj2 = null;
        }
    }

    /// <summary>
    /// Static entry point for other scripts; MyObj must already be set by Awake.
    /// </summary>
    static public void CreateItem() {
        MyObj.Create_Prize_Item();
    }

    /// <summary>
    /// Moves later spawns toward the next tiers; nothing in this class calls it.
    /// </summary>
    static public void ItemCreateCount() {
        GetMedal.item_create_cnt++;
    }

    [NonSerialized] public static GetMedal MyObj;
}
