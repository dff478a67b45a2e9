/*
 * Defines the prize behaviours that sit on the play field. Each has LostItem, for a prize that
 * leaves the field, and GetItem, which pays out score, experience, sounds and popups only when
 * PrizeGetter.CheckGet accepts the prize's z position. Item_Medal also runs its own motion states:
 * thrown medals glide for a while, and tower medals rise out of the floor. Item_common attaches
 * the visual medal model and adds the wave push that StageManage reports. SideMoveTarget tracks a
 * point that sweeps sideways, at a speed that grows with the player level.
 */
using UnityEngine;

//Bomb==============================================

[System.Serializable]
public class Item_Bomb : MonoBehaviour
{

    public virtual void Awake()
    {
        useGUILayout = false;
    }

    public virtual void LostItem()
    {
		PopUpManage.Regrettably();

    }

    public virtual void GetItem()
    {
		if(PrizeGetter.CheckGet(transform.position.z)){
			Score.ScoreCount(55);
		}
    }
}


//Exp==============================================

[System.Serializable]
public class Item_Exp : MonoBehaviour
{

    public int type;
    public int exp;
    public float rate;

    public virtual void Awake()
    {
        useGUILayout = false;
    }

    public virtual void LostItem()
    {

        // Experience is paid out only when GetSideOK reports 2 or more. Otherwise the popup for an
        // unrewarded loss is shown instead.
        if (PrizeManage.GetSideOK() >= 2)
        {
            PopUpManage2.CreatePopUp(1);
            MedalSound.BonusExp();
            Exp.ExpCount(exp);
        }
        else
        {
            PopUpManage2.CreatePopUp(2);
        }
    }

    public virtual void GetItem()
    {
		if(PrizeGetter.CheckGet(transform.position.z)){
			GetExpEffect();
		}
    }

    public virtual void GetExpEffect()
    {
        PopUpManage2.CreatePopUp(1);
        MedalSound.BonusExp();

        // The result is truncated to an int after each step. For example, exp 10 at level 20 with
        // rate 0.5 gives 20. A medal bonus of 3 or more adds 30% (26), and a bonus of 1 or 2 adds
        // 15% (23).
        int get_exp = (int)((exp) + (Exp.GetLevel() * rate));

        int medal_bonus = PrizeManage.GetMedalBonus();
        if (medal_bonus >= 3)
            get_exp = (int)(get_exp + (get_exp * 0.3f));
        else if (medal_bonus >= 1)
            get_exp = (int)(get_exp + (get_exp * 0.15f));

        Score.ScoreCount(1);
        Score.ExpCount(type);
        Exp.ExpCount(get_exp);
    }
}


//Medal==============================================

[System.Serializable]
public class Item_Medal : MonoBehaviour
{
    /// <summary>
    /// num of 3 or more marks a bonus medal that triggers a coin shower. bigmedalnum above zero
    /// marks a tower medal. wartype picks the payout, the name and the people type to register.
    /// </summary>
    public int type;
    public int num;
    public int wartype;
    public int bigmedalnum;

    /// <summary>
    /// Values 1 and 10 to 13 are the active motion phases; 0 means the medal is left to physics.
    /// </summary>
    int state;
    Vector3 movvec;
    float towertime;
    float towerpush;
    float toweroffset;
    Rigidbody _rigidbody;
    public virtual void Awake()
    {
        useGUILayout = false;
        _rigidbody = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
        state = 0;
    }

    public virtual void Start()
    {
        switch (wartype)
        {
            case 1: name = "gold"; break;
            case 2: name = "blue"; break;
            case 3: name = "red"; break;
            case 4: name = "rainbow"; break;
        }
        // The tower name takes priority over the wartype colour name.
        if (bigmedalnum > 0) name = "tower";
    }

    public virtual void LostItem()
    {

        // A bonus medal lost while GetSideOK is 2 or more still pays a shower, with the extra 5
        // coins added. Any medal lost with GetSideOK below 2 shows only the popup.
        if (num >= 3 && PrizeManage.GetSideOK() >= 2)
        {
            PopUpManage2.CreatePopUp(0);
            Shower(true);
        }
        else if (PrizeManage.GetSideOK() < 2)
        {
            PopUpManage2.CreatePopUp(2);
        }
    }
    public virtual void GetItem()
    {
		if(PrizeGetter.CheckGet(transform.position.z)){
			// The branches are checked in order, so a medal with both num >= 3 and bigmedalnum > 0
			// pays only as a bonus medal.
			if (num >= 3)
			{
				Shower(false);

				Score.ScoreCount(1);
				Score.BonusCount(type);
			    Exp.ExpCount(1);
			}
			else if (bigmedalnum > 0)
			{
			    // A tower pays 10 per stacked medal, times the coin multiplier, as both score and
			    // experience. It then registers one person per stacked medal. For example,
			    // bigmedalnum 5 with multiplier 2 gives 100.
			    Score.ScoreCount(bigmedalnum * 10 * MedalGetMulti.GetCoinGet());
				Score.TowerCount(type);
			    Exp.ExpCount(bigmedalnum * 10 * MedalGetMulti.GetCoinGet());

			    MedalSound.CoinGet();

			    for (int i = 0; i < bigmedalnum; i++)
			        PeopleManage.Reg(wartype);
			}
			else
			{
			    // wartype 2, 3 and 4 pay 2, 3 and 5 times the coin multiplier. Any other value
			    // pays 1 and plays the plain coin sound.
			    switch (wartype)
			    {
			        case 2:
			            Score.ScoreCount(2 * MedalGetMulti.GetCoinGet());
			            MedalSound.MedalKnightGet();
			            break;
			        case 3:
			            Score.ScoreCount(3 * MedalGetMulti.GetCoinGet());
			            MedalSound.MedalBishopGet();
			            break;
			        case 4:
			            Score.ScoreCount(5 * MedalGetMulti.GetCoinGet());
			            MedalSound.MedalBraveGet();
			            break;
			        default:
			            Score.ScoreCount(1 * MedalGetMulti.GetCoinGet());
			            MedalSound.CoinGet();
			            break;
			    }
			    Exp.ExpCount(1);
			    PeopleManage.Reg(wartype);
			}
		}
    }

    public virtual void Shower(bool flg)
    {
        PopUpManage2.CreatePopUp(0);
        MedalSound.BonusMedal();

        int add_shower = 0;
        // A shower from a lost medal (flg true) adds 5 coins. For example, num 5 gives 2 coins
        // when caught and 7 when lost. A num other than 3, 5 or 7 always gives 1 coin.
        if (flg) add_shower = 5;

        switch (num)
        {
            case 3:
                StageManage.CoinShower(1 + add_shower);
                break;
            case 5:
                StageManage.CoinShower(2 + add_shower);
                break;
            case 7:
                StageManage.CoinShower(3 + add_shower);
                break;
            default:
                StageManage.CoinShower(1);
                break;
        }
    }

    public virtual void Update()
    {
        Vector3 pos = new Vector3();
        switch (state)
        {
            // This rise sequence starts only from TowerIn. The medal waits towertime seconds,
            // requests a 1.3 s shake, and then rises in local y.
            case 10:
                towertime -= Time.deltaTime;
                if (towertime <= 0)
                {
                    TowerShake.Req(1.3f);
                    state++;
                }
                break;
            case 11:
                // The rise speed grows by 0.05·toweroffset every frame. The first stage ends once
                // y reaches 0.2·toweroffset, and then the speed gets a jump of 2.
                towerpush += 0.05f * toweroffset;
                _rigidbody.isKinematic = true;
                pos = transform.localPosition;
                pos.y += (Time.deltaTime) * (towerpush);
                if (pos.y >= 0.2f * toweroffset)
                {
                    Debug.Log("next push");
                    towerpush += 2.0f;
                    state++;
                }
                transform.localPosition = pos;
                break;
            case 12:
                towerpush += 0.2f;
                pos = transform.localPosition;
                pos.y += (Time.deltaTime) * (towerpush);
                // Once y reaches 0.8, the mesh collider comes back and the temporary capsule is
                // removed. The next frame makes the body dynamic again.
                if (pos.y >= 0.8f)
                {
                    state++;
                    MeshCollider meshcol = (MeshCollider)gameObject.GetComponent(typeof(MeshCollider));
                    meshcol.enabled = true;
                    CapsuleCollider capcol = (CapsuleCollider)gameObject.GetComponent(typeof(CapsuleCollider));
                    Destroy(capcol);
                }
                transform.localPosition = pos;
                break;
            case 13:
                _rigidbody.isKinematic = false;
                state = 0;

                break;
        }
    }

    public virtual void FixedUpdate()
    {
        switch (state)
        {
            // While thrown, the medal moves by the fixed offset movvec every physics step,
            // whatever its velocity is. The first collision ends this phase.
            case 1:
                Vector3 pos = transform.position;
                pos += movvec;
                transform.position = pos;
                _rigidbody.MovePosition(transform.position);
                break;
        }
    }

    public virtual void OnCollisionEnter(Collision collisionInfo)
    {
        // A contact during the tower rise (state 10 and above) must not cancel the rise. Any
        // earlier contact hands the medal back to physics and re-enables the wave push.
        if (state >= 10) return;
        state = 0;
        Item_common common = (Item_common)gameObject.GetComponent(typeof(Item_common));
        common.tunami_enable = 1;
    }

    public virtual void MedalThrow(Vector3 vec)
    {
        // movvec is applied once per physics step, so the throw speed depends on the length of
        // vec. ShootMedal passes the ray direction here.
        movvec = vec * 1f;
        state = 1;
        _rigidbody.AddForce(0, 50, 0);
        Item_common common = (Item_common)gameObject.GetComponent(typeof(Item_common));
        common.tunami_enable = 0;
    }
    public virtual void MedalShower(Vector3 vec)
    {
        movvec = vec * 1f;
        state = 1;
        _rigidbody.AddForce(0, 0, 0);

        Item_common common = (Item_common)gameObject.GetComponent(typeof(Item_common));
        common.tunami_enable = 0;
    }
    public virtual void TowerIn(float tim)
    {
        if (bigmedalnum > 0)
        {
            // A stack of 10 or more uses double offsets, so it starts 2 units lower and its first
            // rise stage runs twice as far.
            toweroffset = 1.0f;
            if (bigmedalnum >= 10) toweroffset = 2.0f;
            Vector3 pos = transform.localPosition;
            towerpush = 0;
            pos.y -= 1.0f * toweroffset;
            transform.localPosition = pos;
            state = 10;
            towertime = tim;
            // The body is kinematic while it rises, so the Update phases can move it directly. A
            // small capsule with a slightly random x centre stands in for the mesh collider until
            // the rise ends.
            _rigidbody.isKinematic = true;
            MeshCollider meshcol = (MeshCollider)gameObject.GetComponent(typeof(MeshCollider));
            meshcol.enabled = false;
            CapsuleCollider capcol = (CapsuleCollider)gameObject.AddComponent(typeof(CapsuleCollider));
            capcol.radius = 0.4f;
            capcol.height = 0.4f;
            capcol.center = new Vector3(Random.Range(-0.05f, 0.05f), 0.2f, 0);
        }
    }
}


//Orb==============================================

[System.Serializable]
public class Item_Orb : MonoBehaviour
{
    public virtual void Awake()
    {
        useGUILayout = false;
    }

    public virtual void LostItem()
    {
        PopUpManage2.CreatePopUp(2);
    }

    public virtual void GetItem()
    {
		if(PrizeGetter.CheckGet(transform.position.z)){

	        Score.ScoreCount(1);
	        Exp.ExpCount(1);

	        BattleManage.OrbCount();
	        BattlePopup.OrbGet();
	        MedalSound.OrbGet();

	        // When the debug reset type is set, collecting an orb resets every prize on the field.
	        if (DebugGame.GetGameResetType())
	            PrizeManage.ItemAllReset();
		}
    }
}


//PusherFullPower==============================================

[System.Serializable]
public class Item_PusherFullPower : MonoBehaviour
{

    public virtual void Awake()
    {
        useGUILayout = false;
    }

    public virtual void LostItem()
    {
        PopUpManage2.CreatePopUp(2);
    }

    public virtual void GetItem()
    {
		if(PrizeGetter.CheckGet(transform.position.z)){
			Wall.SetWall();
			Score.ScoreCount(1);
			Exp.ExpCount(1);
		}
    }
}

//RapidFire==============================================

[System.Serializable]
public class Item_RapidFire : MonoBehaviour
{

    public virtual void Awake()
    {
        useGUILayout = false;
    }

    public virtual void LostItem()
    {
        PopUpManage2.CreatePopUp(2);
    }

    public virtual void GetItem()
    {
		if(PrizeGetter.CheckGet(transform.position.z)){
	        Score.ScoreCount(1);
	        Exp.ExpCount(1);
	        ShootMedal.RapidFire();
		}
    }
}

//TargetSlow==============================================

[System.Serializable]
public class Item_TargetSlow : MonoBehaviour
{

    public virtual void Awake()
    {
        useGUILayout = false;
    }

    public virtual void LostItem()
    {
        PopUpManage2.CreatePopUp(2);
    }

    public virtual void GetItem()
    {
		if(PrizeGetter.CheckGet(transform.position.z)){

	        PopUpManage2.CreatePopUp(10);
	        MedalSound.GetGiftOfCoin();

	        Score.ScoreCount(1);
	        Exp.ExpCount(1);
	        // One medal item is created for each gift that PrizeManage reports. If the count is
	        // zero or negative, no medal is created.
	        for (int i = 0; i < PrizeManage.GetCreateGiftNum(); i++)
	            GetMedal.CreateItem();
		}
    }
}


[System.Serializable]
public class Item_common : MonoBehaviour
{
    public GameObject medal;
    int tunamiflg;
    /// <summary>
    /// tunami_enable is 0 while a medal flies after MedalThrow or MedalShower, and is set back to 1
    /// on its first collision.
    /// </summary>
    public int tunami_enable = 1;
    public float rotx;
    public Rigidbody _rigidbody;
    public virtual void Awake()
    {
        tunami_enable = 1;
        _rigidbody = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
    }
    public virtual void Start()
    {
        tunamiflg = 0;
        // The visual medal model is a child at the local origin with unit scale. It is tilted by
        // rotx about x.
        GameObject go_medal = (GameObject)Instantiate(medal);
        go_medal.transform.parent = this.transform;
        go_medal.transform.localPosition = new Vector3(0,0,0);
        go_medal.transform.localScale = new Vector3(1, 1, 1);
        go_medal.transform.localEulerAngles = new Vector3(rotx, 0, 0);
    }
    public virtual void FixedUpdate()
    {
        // Kinematic bodies, such as a rising tower, are skipped. So are medals still in flight.
        if (_rigidbody.isKinematic == true) return;
        if (tunami_enable == 0) return;

        int colli = StageManage.TunamiColli(transform.position.z);

        if (colli == 1)
        {
            int allmedal = StageManage.allmedal;
            // The force grows with the medal count up to a cap. For example, allmedal 100 gives y
            // 160 and z 240, while allmedal 200 caps them at 200 and 300. The random terms add 0
            // to 65 upward and take up to 75 off the backward push.
            int force_y = allmedal + 60;
            if (force_y >= 200) force_y = 200;
            int force_z = allmedal + 140;
            if (force_z >= 300) force_z = 300;
            // tunamiflg allows two pushes per wave contact, at 0 and 1. It resets only when
            // TunamiColli returns a value other than 1 or 2.
            if (tunamiflg <= 1)
            {
                _rigidbody.AddForce(0, force_y + Random.value * 65, -force_z - Random.value * -75);
                tunamiflg++;
            }
        }
        else if (colli == 2)
        {
            if (tunamiflg <= 1)
            {
                // Zone 2 gives a stronger backward push than zone 1: allmedal + 160, capped at
                // 310.
                int allmedal = StageManage.allmedal;
                int force_y = allmedal + 60;
                if (force_y >= 200) force_y = 200;
                int force_z = allmedal + 160;
                if (force_z >= 310) force_z = 310;
                _rigidbody.AddForce(0, force_y + Random.value * 65, -force_z - Random.value * -75);
                tunamiflg++;
            }
        }
        else tunamiflg = 0;
    }
}


[System.Serializable]
public class SideMoveTarget : MonoBehaviour
{
    /// <summary>
    /// The lateral speed grows linearly with player level up to lv_max. For example, level 50 gives
    /// 1.0 + 0.5·50/100 = 1.25 units per second.
    /// </summary>
    int lv_max = 100;
    float accel = 0.5f;
    float speed = 1.0f;

    float min_x = -7.0f;
    float max_x = 7.0f;

    float vel_x;
    int cnt;
    Vector3 pos;
    int max;
    int move;
    public virtual void Awake()
    {
        useGUILayout = false;
        move = 0;
    }
    public virtual void MoveStart()
    {
        // Only the tracked pos field moves, and the transform is left where it is. Callers read
        // the point through GetPosition.
        pos = transform.position;
        pos.x = min_x;

        float lv = Exp.GetLevel();
        if (lv > lv_max) lv = lv_max;
        vel_x = speed + (accel * lv / lv_max);
        move = 1;
    }

    public virtual void MoveSide()
    {
        if (move == 0) return;
        float vel = vel_x;

        pos.x += vel * Time.fixedDeltaTime;
        // Each time the point passes a bound, the velocity reverses and the bounce count goes up.
        // The object is destroyed once the count exceeds max.
        if (pos.x > max_x ||
            pos.x < min_x)
        {
            vel_x = -vel_x;
            cnt++;
            if (cnt > max) Destroy(gameObject);
        }
    }
    public virtual Vector3 GetPosition()
    {
        return pos;
    }
}
