/*
 * Provides the in-game debug panel through a single static instance whose UI buttons either flip
 * flags or call straight into score, experience, prize and battle code. Other code reads the flags
 * through the static getters, which return defaults when no instance exists: false, time scale 1,
 * base HP 10, store code 0. DebugOn freezes time and shows the panel. DebugClose reads the bot
 * time-scale and end-store dropdowns into fields, then resumes time, so those settings take effect
 * on close.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class DebugGame : MonoBehaviour
{
    [NonSerialized]
    public static DebugGame instance;
    public GameObject debugBtn;
    public GameObject debugBack;
    public GameObject botBtn;
    public GameObject botTime;
    public GameObject botAdBtn;
    public GameObject enemyBaseHP;
    public GameObject enemyHP;
    public Text enemyHPText;
    public GameObject allresetBtn;
    public GameObject visibleBtn;
    public GameObject jackPodNum;
    /// <summary>
    /// Mirrored into BOT.use whenever Bot toggles it, so the bot reads the same state directly.
    /// </summary>
    private bool botOn;
    /// <summary>
    /// Parsed from the dropdown caption; stays 0 until BotScale first runs.
    /// </summary>
    private int botTimeScale;
    private bool botAds;
    private bool baseHpOn;
    private int baseHp;
    public GameObject estoreType;
    private bool estoreDebug;
    /// <summary>
    /// Dropdown index from GetEndStore; 0 means end-store debug is off.
    /// </summary>
    private int estoreCode;
    private bool debugon;
    /// <summary>
    /// Toggled by OnAllReset and reported by GetGameResetType.
    /// </summary>
    private bool playReset;
    /// <summary>
    /// True while the debug open button is drawn fully transparent.
    /// </summary>
    private bool invisible;

    public static bool IsDebug()
    {
        // True only between DebugOn and DebugClose on the registered instance.
        return instance != null && instance.debugon;
    }
    public static bool IsBot()
    {
        return instance != null && instance.botOn;
    }
    public static int BotTimeScale()
    {
        // With an instance present but BotScale never run, this returns the field's default of 0,
        // not 1.
        if (instance != null) return instance.botTimeScale;
        return 1;
    }
    public static bool BotDummyAds()
    {
        return instance != null && instance.botAds;
    }
    public static bool GetBaseHPDebug()
    {
        return instance != null && instance.baseHpOn;
    }
    public static int GetBaseHP()
    {
        // The fallback 10 applies only without an instance; with one, baseHp stays 0 until
        // OnEnemyBaseHP sets it.
        if (instance != null) return instance.baseHp;
        return 10;
    }
    public static bool IsEndStoreDebug()
    {
        return instance != null && instance.estoreDebug;
    }
    public static int GetEndStoreCode()
    {
        if (instance != null) return instance.estoreCode;
        return 0;
    }
    public static bool GetGameResetType()
    {
        return instance != null && instance.playReset;
    }
    public DebugGame()
    {
        // Starts the dummy-ad flag on, so BotDummyAds is true until OnBotAds turns it off.
        botAds = true;
    }
    public virtual void Awake()
    {
        // The first instance to wake becomes the singleton. Later copies destroy their whole
        // GameObject, not just this component.
        if (instance == null) instance = (DebugGame)gameObject.GetComponent(typeof(DebugGame));
        else UnityEngine.Object.Destroy(gameObject);
        return;
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void DebugOn()
    {
        // Opens the panel: switches to option input, hides the open button and fills both HP
        // displays with the current enemy HP.
        UnityEngine.UI.InputField inputField = null;
        ProjManage.SetOptionInput();
        debugon = true;
        debugBtn.SetActive(false);
        debugUIOn();
        inputField = (UnityEngine.UI.InputField)enemyBaseHP.GetComponent(typeof(UnityEngine.UI.InputField));
        inputField.text = BattleManage.EnemyHp.ToString();
        enemyHPText.text = BattleManage.EnemyHp.ToString();
        // A time scale of 0 halts scaled time while the panel is open. DebugClose sets it back to
        // 1.
        Time.timeScale = 0;
        return;
    }
    public virtual void DebugClose()
    {
        // Dropdown values are read here, so changes made in the panel are stored only when it
        // closes.
        BotScale();
        GetEndStore();
        ProjManage.SetGameInput();
        debugon = false;
        debugBtn.SetActive(true);
        debugUIOff();
        Time.timeScale = 1f;
        return;
    }
    public virtual void Visible()
    {
        UnityEngine.UI.Text text = null;
        text = (UnityEngine.UI.Text)visibleBtn.GetComponentInChildren(typeof(UnityEngine.UI.Text));
        if (invisible)
        {
            text.text = "ボタン\n表示";
            invisible = false;
            // ColorBlock and Color are structs, so each is copied, edited and assigned back.
            // Without the assignment back, the change would not reach the button.
            UnityEngine.UI.ColorBlock colorBlock = ((UnityEngine.UI.Button)debugBtn.GetComponent(typeof(UnityEngine.UI.Button))).colors;
            Color normalColor = colorBlock.normalColor;
            normalColor.a = 0.5f;
            colorBlock.normalColor = normalColor;
            ((UnityEngine.UI.Button)debugBtn.GetComponent(typeof(UnityEngine.UI.Button))).colors = colorBlock;
            Color color = ((UnityEngine.UI.Text)debugBtn.GetComponentInChildren(typeof(UnityEngine.UI.Text))).color;
            color.a = 0.5f;
            ((UnityEngine.UI.Text)debugBtn.GetComponentInChildren(typeof(UnityEngine.UI.Text))).color = color;
        }
        else
        {
            text.text = "ボタン\n非表示";
            invisible = true;
            UnityEngine.UI.ColorBlock colorBlock2 = ((UnityEngine.UI.Button)debugBtn.GetComponent(typeof(UnityEngine.UI.Button))).colors;
            Color normalColor2 = colorBlock2.normalColor;
            normalColor2.a = 0;
            colorBlock2.normalColor = normalColor2;
            ((UnityEngine.UI.Button)debugBtn.GetComponent(typeof(UnityEngine.UI.Button))).colors = colorBlock2;
            Color color2 = ((UnityEngine.UI.Text)debugBtn.GetComponentInChildren(typeof(UnityEngine.UI.Text))).color;
            color2.a = 0;
            ((UnityEngine.UI.Text)debugBtn.GetComponentInChildren(typeof(UnityEngine.UI.Text))).color = color2;
        }
        return;
    }
    public virtual void Bot()
    {
        UnityEngine.UI.Text text = null;
        text = (UnityEngine.UI.Text)botBtn.GetComponentInChildren(typeof(UnityEngine.UI.Text));
        BotScale();
        if (botOn)
        {
            botOn = false;
            text.text = "Bot Off";
        }
        else
        {
            botOn = true;
            text.text = "Bot On";
        }
        BOT.use = botOn;
        return;
    }
    public virtual void BotScale()
    {
        UnityEngine.UI.Dropdown dropdown = null;
        dropdown = (UnityEngine.UI.Dropdown)botTime.GetComponent(typeof(UnityEngine.UI.Dropdown));
        // The caption text is parsed, so a caption of "4" gives a bot time scale of 4.
        botTimeScale = UnityBuiltins.parseInt(dropdown.captionText.text);
        return;
    }
    public virtual void OnBotAds()
    {
        UnityEngine.UI.Text text = null;
        text = (UnityEngine.UI.Text)botAdBtn.GetComponentInChildren(typeof(UnityEngine.UI.Text));
        if (botAds)
        {
            botAds = false;
            text.text = "Botダミー広告Off";
        }
        else
        {
            botAds = true;
            text.text = "Botダミー広告On";
        }
        return;
    }
    public virtual void OnEnemyBaseHP()
    {
        UnityEngine.UI.InputField inputField = null;
        inputField = (UnityEngine.UI.InputField)enemyBaseHP.GetComponent(typeof(UnityEngine.UI.InputField));
        // The number is read and applied through BattleManage.DebugHP before the flag flips. The
        // field's text is then replaced by a status caption.
        baseHp = UnityBuiltins.parseInt(inputField.text);
        BattleManage.DebugHP(UnityBuiltins.parseInt(inputField.text));
        if (baseHpOn)
        {
            baseHpOn = false;
            inputField.text = "敵のベースHP標準";
        }
        else
        {
            baseHpOn = true;
            inputField.text = "敵のベースHPデバッグ用";
        }
        return;
    }
    public virtual void OnEnemyHP()
    {
        UnityEngine.UI.InputField inputField = null;
        inputField = (UnityEngine.UI.InputField)enemyHP.GetComponent(typeof(UnityEngine.UI.InputField));
        // Applies the typed value immediately, without touching baseHp or baseHpOn.
        BattleManage.DebugHP(UnityBuiltins.parseInt(inputField.text));
        return;
    }
    public virtual void OnCoin1()
    {
        // Adds coins straight to Score.score: 50, 500 or 5000 for the three buttons.
        Score.score += 50;
        return;
    }
    public virtual void OnCoin2()
    {
        Score.score += 500;
        return;
    }
    public virtual void OnCoin3()
    {
        Score.score += 5000;
        return;
    }
    public virtual void OnBonusLv1()
    {
        PopUpManage2.CreatePopUp(0);
        Score.ScoreCount(1);
        Exp.ExpCount(1);
        MedalSound.BonusMedal();
        StageManage.CoinShower(1);
        return;
    }
    public virtual void OnBonusLv2()
    {
        PopUpManage2.CreatePopUp(0);
        Score.ScoreCount(1);
        Exp.ExpCount(1);
        MedalSound.BonusMedal();
        StageManage.CoinShower(2);
        return;
    }
    public virtual void OnBonusLv3()
    {
        PopUpManage2.CreatePopUp(0);
        Score.ScoreCount(1);
        Exp.ExpCount(1);
        MedalSound.BonusMedal();
        StageManage.CoinShower(3);
        return;
    }
    public virtual void OnExpLv1()
    {
        PopUpManage2.CreatePopUp(1);
        MedalSound.BonusExp();
        int baseExp = 10;
        float levelRate = 0.2f;
        // The cast truncates toward zero. Example: at level 25, 10 + 25 × 0.2 = 15.
        int expGain = (int)(baseExp + Exp.GetLevel() * levelRate);
        int medalBonus = PrizeManage.GetMedalBonus();
        // A medal bonus of 3 or more adds 30%, 1 or 2 adds 15%, and 0 adds nothing. Example: 15
        // becomes 19 (19.5 truncated) or 17 (17.25 truncated).
        if (medalBonus >= 3) expGain = (int)(expGain + expGain * 0.3f);
        else if (medalBonus >= 1) expGain = (int)(expGain + expGain * 0.15f);
        Score.ScoreCount(1);
        Exp.ExpCount(expGain);
        return;
    }
    public virtual void OnExpLv2()
    {
        int baseExp = 20;
        float levelRate = 0.5f;
        int expGain = (int)(baseExp + Exp.GetLevel() * levelRate);
        int medalBonus = PrizeManage.GetMedalBonus();
        if (medalBonus >= 3) expGain = (int)(expGain + expGain * 0.3f);
        else if (medalBonus >= 1) expGain = (int)(expGain + expGain * 0.15f);
        Score.ScoreCount(1);
        Exp.ExpCount(expGain);
        return;
    }
    public virtual void OnExpLv3()
    {
        int baseExp = 30;
        float levelRate = 0.8f;
        int expGain = (int)(baseExp + Exp.GetLevel() * levelRate);
        int medalBonus = PrizeManage.GetMedalBonus();
        if (medalBonus >= 3) expGain = (int)(expGain + expGain * 0.3f);
        else if (medalBonus >= 1) expGain = (int)(expGain + expGain * 0.15f);
        Score.ScoreCount(1);
        Exp.ExpCount(expGain);
        return;
    }
    public virtual void OnPrise1()
    {
        Wall.SetWall();
        Score.ScoreCount(1);
        Exp.ExpCount(1);
        return;
    }
    public virtual void OnPrise2()
    {
        Score.ScoreCount(1);
        Exp.ExpCount(1);
        ShootMedal.RapidFire();
        return;
    }
    public virtual void OnPrise3()
    {
        PopUpManage2.CreatePopUp(10);
        MedalSound.GetGiftOfCoin();
        Score.ScoreCount(1);
        Exp.ExpCount(1);
        // GetCreateGiftNum is evaluated again on each loop test, so a change to it during the loop
        // changes the item count.
        for (int i = 0; i < PrizeManage.GetCreateGiftNum(); i++)
        {
            GetMedal.CreateItem();
        }
        return;
    }
    public virtual void OnPrise4()
    {
        Score.ScoreCount(1);
        Exp.ExpCount(1);
        BattleManage.OrbCount();
        BattlePopup.OrbGet();
        MedalSound.OrbGet();
        return;
    }
    public virtual void GetEndStore()
    {
        UnityEngine.UI.Dropdown dropdown = null;
        dropdown = (UnityEngine.UI.Dropdown)estoreType.GetComponent(typeof(UnityEngine.UI.Dropdown));
        // Index 0 turns end-store debug off. Any other index turns it on and is reported by
        // GetEndStoreCode.
        estoreCode = dropdown.value;
        estoreDebug = true;
        if (estoreCode == 0) estoreDebug = false;
        return;
    }
    public virtual void JackPod()
    {
        UnityEngine.UI.InputField inputField = null;
        inputField = (UnityEngine.UI.InputField)jackPodNum.GetComponent(typeof(UnityEngine.UI.InputField));
        // Forces a jackpot with the number typed into the jackpot field.
        BattleManage.FourceSJackPod(UnityBuiltins.parseInt(inputField.text));
        return;
    }
    public virtual void OnAllReset()
    {
        UnityEngine.UI.Text text = null;
        text = (UnityEngine.UI.Text)allresetBtn.GetComponentInChildren(typeof(UnityEngine.UI.Text));
        // Flips the reset-type flag and shows the caption for the new state.
        if (playReset)
        {
            playReset = false;
            text.text = "ジャックポッド後リセット";
        }
        else
        {
            playReset = true;
            text.text = "オーブ取得後リセット";
        }
        return;
    }
    public virtual void OnOrbMake()
    {
        BattleManage.OutOrbMake();
        return;
    }
    private void debugUIOn()
    {
        debugBack.SetActive(true);
        return;
    }
    private void debugUIOff()
    {
        debugBack.SetActive(false);
        return;
    }
    public virtual void Main()
    {
    }
}
