/*
 * Runs one boss enemy: its models, hit points, tint, sounds, and its entrance and death motion.
 * Start instantiates the prefabs in enemy_mdl as children, and mdlActive keeps one of them active,
 * chosen each frame by getMdlIndex from the hp ratio. SetType must set hp and hpmax before damage
 * arrives. Damage then lowers hp and moves the Update state machine either to a hit flash or to
 * the death sequence, which ends by calling BattleManage.Dead and destroying the object.
 * EnemyStart triggers the sliding entrance, which calls BattlePopup.BattleStart when it lands.
 */
using System;
using UnityEngine;
[Serializable()]
public class BattleEnemy : MonoBehaviour
{
    /// <summary>
    /// getMdlIndex can return 0, 1 or 2, so at least three prefabs are needed once hp falls.
    /// </summary>
    public GameObject[] enemy_mdl;
    GameObject[] enemyobj;

    Color tex_col;

    int mdlidx;
    int enemy_type;
    int hpmax;
    int hp;
    int dead;

    /// <summary>
    /// 0 and 2 to 4 idle, 1 is the hit flash, 5 to 9 are the death sequence and 20 is the entrance
    /// slide.
    /// </summary>
    int state;
    int tim;

    float colortim;
    int brink_tim;
    float frametime;

    float dead_shake;
    int put_flg;

    /// <summary>
    /// Both count frames, not seconds, because Update steps them once per call.
    /// </summary>
    int snd_damage_tim;
    int snd_laugh_tim;

    Vector3 defpos;
    Vector3 stpos;
    Vector3 deadpos;
    float movtim;
    float stmovdiff;
    float duration = 2.0f;

    /// <summary>
    /// Indexed by enemy_type, so SetType accepts types 0 to 4 only.
    /// </summary>
    int[] basehp = new int[] { 180, 300, 420, 540, 660 };
    int[] debug_basehp = new int[] { 10, 10, 10, 10, 10 };
    int[] brink_tbl = new int[] { 0, 0, 1, 0, 0, 1, 0, 0, 1, 0, 1, 0, 1 };

    // Use this for initialization
    void Awake() {
        state = 0;
        snd_laugh_tim = (int)(200 + UnityEngine.Random.value * 256);
        snd_damage_tim = 0;
    }

    // Use this for initialization
    void Start() {
        enemyobj = new GameObject[enemy_mdl.Length];
        for (int i = 0; i < enemy_mdl.Length; i++) {
            // Assigning transform.parent keeps the world position, so the prefab's local position
            // and scale are saved first and written back to keep them relative to this object.
            enemyobj[i] = (GameObject)Instantiate(enemy_mdl[i]);
            var lpos = enemyobj[i].transform.localPosition;
            var lscale = enemyobj[i].transform.localScale;

            enemyobj[i].transform.parent = this.transform;
            enemyobj[i].transform.localPosition = lpos;
            enemyobj[i].transform.localEulerAngles = new Vector3(0, 0, 0);
            enemyobj[i].transform.localScale = lscale;
            enemyobj[i].SetActive(false);
        }

        // -1 matches no model, so the mdlActive call below always activates model 0.
        mdlidx = -1;
        mdlActive(0);

        defpos = this.transform.localPosition;
        stpos = defpos;
        deadpos = defpos;
        // The enemy starts 0.15 to the right of its resting x, which gives the entrance a distance
        // of -0.15; the death sink ends 0.1 below rest.
        stpos.x += 0.15f;
        this.transform.localPosition = stpos;
        stmovdiff = defpos.x - stpos.x;
        deadpos.y -= 0.1f;

        put_flg = 1;
        dead = 0;

        movtim = 0;

        dead_shake = 0;
        colortim = 0;
    }

    void Update() {
        // While ProjManage reports a zero time scale nothing advances, including the sound timers.
        if (ProjManage.CheckTimeScaleZeroFlg()) {
            return;
        }

        switch (state) {
            case 0:
                break;
            case 1:
                tim++;
                frametime += Time.deltaTime * 1.00f;
                // After 0.3 seconds the hit flash ends with a grey tint, and the state moves to 2,
                // which idles until the next hit.
                if (frametime >= 0.3f) {
                    //Damage finished.
                    tex_col.r = 0.5f;
                    tex_col.g = 0.5f;
                    tex_col.b = 0.5f;
                    tex_col.a = 1.00f;
                    put_flg = 1;
                    state++;
                }
                break;
            case 2:
                break;
            case 3:
                break;
            case 4:
                break;
            case 5:
                //End
                tim = 0;
                frametime = 0;
                snd_laugh_tim = 999;
                state++;
                DeadSe();
                MedalSound.GodEndSe();
                break;
            case 6:
                DeadShake();
                tim++;

                frametime += Time.deltaTime * 1.00f;
                if (frametime >= 1.30f) {
                    frametime = 0;
                    state++;
                }
                break;
            case 7:
                DeadShake();
                tim++;

                frametime += Time.deltaTime * 1.00f;
                // Alpha drops by 0.025 per frame, so full opacity reaches 0 after 40 frames.
                tex_col.a = tex_col.a - 0.025f;
                if (frametime >= 1.3f) {
                    state++;
                }
                break;
            case 8:
                // Notifies BattleManage once; state 9 then destroys this object on the next
                // Update.
                BattleManage.Dead();
                state++;
                break;
            case 9:
                Destroy(this.gameObject);
                break;
            case 10:
                break;
            case 20:
                movtim += Time.deltaTime * 1.00f;
                // One second into the two-second slide, the curve gives stpos.x - 0.075, halfway
                // to rest.
                float next_pos = easeOutBack(movtim, stpos.x, stmovdiff, duration, 0);
                var posm = this.transform.localPosition;
                posm.x = next_pos;
                this.transform.localPosition = posm;

                if (movtim >= duration) {
                    // Snaps to the exact resting x, then resets movtim, which DeadShake reuses.
                    float dest_pos = defpos.x;
                    var post = this.transform.localPosition;
                    post.x = dest_pos;
                    this.transform.localPosition = post;

                    BattlePopup.BattleStart();
                    movtim = 0;
                    state = 0;
                }
                break;
        }

        ColorTimer();

        snd_damage_tim--;
        if (snd_damage_tim <= 0) {
            snd_damage_tim = 0;
        }

        ChangeAnm();
    }

    /// <summary>
    /// Scales the base by 1 + 0.2 × EnemyLevel, then by 1 + 0.2 × (EnemyLevel - 1) with that second
    /// level clamped to 0..3, and caps the result at 20000. For base 180 at level 2: 180 + 72 =
    /// 252, and 252 × 1.2 gives 302.
    /// </summary>
    public virtual int CalcHp(int @base) {
        int ans = 0;
        float damage_level = (BattleManage.EnemyLevel - 1);

        //耐久力の倍率計算
        if (damage_level < 0) {
            damage_level = 0;
        } else if (damage_level > 3) {
            damage_level = 3;
        }

        float add_hp_rate = (1.0f + damage_level * 0.2f);

        ans = (int)(@base + @base * (BattleManage.EnemyLevel * 0.2f));

        ans = (int)(ans * add_hp_rate);

        if (ans >= 20000) {
            ans = 20000;
        }

        Debug.Log(ans);

        return (ans);
    }

    /// <summary>
    /// Pulses the tint only when hp is positive, no hit flash is running and hp is at or below
    /// (hpmax / 100) × 3 in integer math; for hpmax 302 that means hp of 9 or less.
    /// </summary>
    public virtual void ColorTimer() {
        if (hp <= 0) {
            return;
        }
        if (state == 1) {
            return;
        }

        if (hp > ((hpmax / 100) * 3)) {
            return;
        }
        colortim += Time.deltaTime;

        // The 4 bit of c flips every 0.4 seconds and picks the blend direction, while t ramps from
        // 0 to 1 over the same 0.4 seconds; at colortim 0.5, c is 5, the first branch runs and t
        // is 0.25.
        int c = Mathf.FloorToInt(colortim * 10);
        Vector3 vb = new Vector3(1.00f, 0.50f, 0.50f);
        Vector3 vw = new Vector3(0.50f, 0.50f, 0.50f);

        Vector3 a;
        float t;

        t = (((colortim * (10) % 4) / 4));
        if ((c & 4) != 0) {
            a = Util.SmoothHermite(vb, new Vector3(0.50f, 0.50f, 0.50f), vw, new Vector3(0.50f, 0.50f, 0.50f), t);

            tex_col.r = a.x;
            tex_col.g = a.y;
            tex_col.b = a.z;
            tex_col.a = 1.00f;
        } else {
            a = Util.SmoothHermite(vw, new Vector3(0.50f, 0.50f, 0.50f), vb, new Vector3(0.50f, 0.50f, 0.50f), t);

            tex_col.r = a.x;
            tex_col.g = a.y;
            tex_col.b = a.z;
            tex_col.a = 1.00f;
        }
    }

    /// <summary>
    /// Each surviving hit restarts the 0.3-second flash and may play a sound. A hit that takes hp
    /// to 0 or below clamps it at 0, sets the dead flag and starts the death sequence at state 5.
    /// </summary>
    public virtual void Damage(int dmg) {
        hp -= dmg;

        if (hp <= 0) {
            hp = 0;
            dead = 1;
            state = 5;

        } else {
            tim = 0;
            frametime = 0;
            brink_tim = 0;

            state = 1;
            DamageSeExe();
        }
    }

    /// <summary>
    /// The jitter grows by 0.05 per call up to 5, adds up to 0.3 at random, is multiplied by 0.001
    /// and flips sign with the parity of tim; after 100 calls it is about 0.005 to 0.0053 either
    /// way.
    /// </summary>
    public virtual void DeadShake() {
        dead_shake += 0.05f;
        if (dead_shake >= 5) {
            dead_shake = 5;
        }

        float dst;

        if ((tim & 1) != 0) {
            dst = (dead_shake + UnityEngine.Random.value * 0.3f);
        } else {
            dst = -(dead_shake + UnityEngine.Random.value * 0.3f);
        }
        dst *= 0.001f;

        movtim += Time.deltaTime * 0.35f;
        // movtim grows at 0.35 per second, so from 0 over the 2.6 seconds of states 6 and 7 the
        // lerp covers about 0.91 of the way to deadpos.y.
        float mpos = Mathf.Lerp(stpos.y, deadpos.y, movtim);

        var pos = this.transform.localPosition;
        // x is set to the jitter value itself, not added to a resting x.
        pos.x = dst;
        this.transform.localPosition = pos;

        pos = this.transform.localPosition;
        pos.y = mpos;
        this.transform.localPosition = pos;
    }

    public virtual Int32 GetDeadFlg() {
        return (dead);
    }

    /// <summary>
    /// Sets hp and hpmax together. lev is not read, because CalcHp takes the level from
    /// BattleManage, and a ProjManage.enemy_hp of 1 replaces the result with 30.
    /// </summary>
    public virtual void SetType(int t, int lev) {
        enemy_type = t;
        hp = CalcHp(basehp[enemy_type]);

        if (ProjManage.enemy_hp == 1) {
            hp = 30;
        }
        hpmax = hp;
    }

    /// <summary>
    /// Called every frame; the sound helpers tick the shared timer for models 0 and 2, and nothing
    /// ticks it for model 1.
    /// </summary>
    public virtual void ChangeAnm() {
        int ddx = getMdlIndex();
        switch (ddx) {
            case 0:
                mdlActive(ddx);
                LaughExe();
                break;
            case 1:
                mdlActive(ddx);
                break;
            case 2:
                mdlActive(ddx);
                ShortBreathedExe();
                break;
        }
    }

    public virtual void EnemyStart() {
        // Relies on stpos and stmovdiff, which are set in Start.
        state = 20;
        tex_col.a = 0;
    }

    public virtual float GetAtkArea() {
        return (0);
    }

    public virtual void DamageSeExe() {
        // Damage sounds play at most once per 240 frames, and each one also pushes the next laugh
        // or breath back by 20 frames.
        if (snd_damage_tim <= 0) {
            DamageSe();
            snd_damage_tim = 240;
            snd_laugh_tim += 20;
        }
    }

    public virtual void DamageSe() {
        switch (enemy_type) {
            case 0://Hades
                MedalSound.HadesDamageSe();
                break;
            case 1://Apolon
                MedalSound.ApolonDamageSe();
                break;
            case 2://Medousa
                MedalSound.MedousaDamageSe();
                break;
            case 3://Dragon
                MedalSound.DragonDamageSe();
                break;
            case 4://Zeus
                MedalSound.ZeusDamageSe();
                break;
        }
    }

    public virtual void LaughExe() {
        // Laugh and breath share snd_laugh_tim; a laugh reschedules the next sound about 640 to
        // 1664 frames ahead, a breath about 480 to 1120.
        snd_laugh_tim--;
        if (snd_laugh_tim <= 0) {
            LaughSe();
            snd_laugh_tim = (int)(640 + UnityEngine.Random.value * 1024);
        }
    }

    public virtual void LaughSe() {
        switch (enemy_type) {
            case 0://Hades
                MedalSound.HadesLaughSe();
                break;
            case 1://Apolon
                MedalSound.ApolonLaughSe();
                break;
            case 2://Medousa
                MedalSound.MedousaLaughSe();
                break;
            case 3://Dragon
                MedalSound.DragonLaughSe();
                break;
            case 4://Zeus
                MedalSound.ZeusLaughSe();
                break;
        }
    }

    public virtual void ShortBreathedExe() {
        snd_laugh_tim--;
        if (snd_laugh_tim <= 0) {
            ShortBreathedSe();
            snd_laugh_tim = (int)(480 + UnityEngine.Random.value * 640);
        }
    }

    public virtual void ShortBreathedSe() {
        switch (enemy_type) {
            case 0://Hades
                MedalSound.HadesShortBreathedSe();
                break;
            case 1://Apolon
                MedalSound.ApolonShortBreadhedSe();
                break;
            case 2://Medousa
                MedalSound.MedousaShortBreathedSe();
                break;
            case 3://Dragon
                MedalSound.DragonShortBreadhedSe();
                break;
            case 4://Zeus
                MedalSound.ZeusShortBreadedSe();
                break;
        }
    }

    public virtual void DeadSe() {
        switch (enemy_type) {
            case 0://Hades
                MedalSound.HadesEndSe();
                break;
            case 1://Apolon
                MedalSound.ApolonEndSe();
                break;
            case 2://Medousa
                MedalSound.MedousaEndSe();
                break;
            case 3://Dragon
                MedalSound.DragonEndSe();
                break;
            case 4://Zeus
                MedalSound.ZeusEndSe();
                break;
        }
    }

    public virtual void SetHp(int val) {
        hp = val;
    }

    public virtual Int32 GetHp() {
        return hp;
    }

    public virtual void SetHpMax(int val) {
        hpmax = val;
    }

    public virtual Int32 GetHpMax() {
        return hpmax;
    }

    /// <summary>
    /// Predicts the effect of a hit without applying it; a hit that crosses both lines returns 2.
    /// The lines use integer tenths: hpmax 302 gives 60 and 210, so hp 220 taking 15 leaves 205 and
    /// returns 1.
    /// </summary>
    public virtual Int32 CheckDamage(int dmg) {
        int rest_hp = hp - dmg;
        if (rest_hp <= 0) {// 体力が０以下になった場合
            return 3;
        } else {
            if ((rest_hp <= ((hpmax / 10) * 2)) && (hp > ((hpmax / 10) * 2))) {// 20％以下に下がる場合
                return 2;
            }
            if ((rest_hp <= ((hpmax / 10) * 7)) && (hp > ((hpmax / 10) * 7))) {// 70％以下に下がる場合
                return 1;
            }
            return 0;
        }
    }

    /// <summary>
    /// Uses the same 20% and 70% lines as CheckDamage.
    /// </summary>
    public virtual Int32 getMdlIndex() {
        int ret_val = 0;
        if (hp <= (hpmax / 10) * 2) {
            ret_val = (2);
        } else if (hp <= (hpmax / 10) * 7) {
            ret_val = (1);
        } else {
            ret_val = (0);
        }
        return (ret_val);
    }

    /// <summary>
    /// Follows the in-out back curve: as t runs from 0 to d, the result goes from b to b + c,
    /// passes b + c/2 at t = d/2, and swings past both ends. An s of 0 selects 1.70158, which both
    /// halves scale by 1.525.
    /// </summary>
    public virtual float easeOutBack(float t, float b, float c, float d, float s) {
        if (s == 0) {
            s = 1.70158f;
        }
        float rt = t / (d / 2);
        if (rt < 1) {
            s *= 1.525f;
            return c / 2 * (rt * rt * ((s + 1) * rt - s)) + b;
        }
        s *= 1.525f;
        rt -= 2;
        return c / 2 * (rt * rt * ((s + 1) * rt + s) + 2) + b;
    }

    // 指定したモデルのみアクティブにする
    public virtual void mdlActive(int mi) {
        // Acts only when the index changes, so the animation restart happens once per switch;
        // enemyobj comes from Start, so Start must have run.
        if (mdlidx != mi) {
            for (int i = 0; i < enemyobj.Length; i++) {
                enemyobj[i].SetActive(false);
            }
            enemyobj[mi].SetActive(true);
            animPlay(mi);
            mdlidx = mi;
        }
    }

    /// <summary>
    /// Restarts whatever state layer 0 is in from normalized time 0, so a newly shown model begins
    /// its clip from the start; it needs an Animator on the model or one of its children.
    /// </summary>
    public virtual void animPlay(int i) {
        // 配下にあるAnimatorコンポーネントを指名
        Animator animator = (Animator)enemyobj[i].GetComponentInChildren(typeof(Animator));
        // 現在のステート情報を取得
        AnimatorStateInfo currentBaseState = animator.GetCurrentAnimatorStateInfo(0);// (first layer)
        // ステート変更
        animator.Play(currentBaseState.nameHash, 0, 0);
    }

    public virtual void Main() {
    }
}
