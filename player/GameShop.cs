// The game scene's store, video offers, in-game help, debug panel and auto-play bot.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static void GameShop()
    {
        // The uGUI root of the store, the gacha window and the help pages (OnceHelp puts them under /HelpUI/Canvas).
        var helpUI = Obj("HelpUI");
        var canvas = UI("Canvas", helpUI, typeof(Canvas));
        ShopWindow(canvas);
        GachaWindow(canvas);

        var storeBtn = Add<StoreBtn>(Obj("StoreBtn"));
        var effect = Obj("ShopEffect");
        effect.AddComponent<ParticleEmitter>();
        Add<ShopEffect>(effect).store_btn = storeBtn;

        Add<AutoEndStore>(Obj("AutoEndStore"));
        Add<PlayEndStore>(Obj("PlayEndStore"));
        Add<FreeCoinAd>(Obj("FreeCoinAd"));

        Add<HelpBtn>(Obj("HelpBtn")).help_prefab = Asset("OnceHelp", p =>
        {
            var help = Add<OnceHelp>(p);
            help.helpUIPrefab = HelpPrefab("ui01_help");
            help.helpUIEnPrefab = HelpPrefab("ui01_help_en");
        }).GetComponent<OnceHelp>();

        DebugPanel();
        Add<BOT>(Obj("BOT"));
    }

    /// <summary>NewStoreUI, made after StateSystem: its Back, which closes the store even while it is shut, then
    /// updates after StateSystem's Back, so one Back in a window closes it without also quitting the game.</summary>
    static void StoreUI()
    {
        var store = Add<NewStoreUI>(Obj("NewStoreUI"));
        store.gacha_met_buf = Sprites();
        store.gacha_brecelet_buf = Sprites();
        store.gacha_armor_buf = Sprites();
        store.gacha_hummer_buf = Sprites();
        store.gacha_sword_buf = Sprites();
        store.gacha_shield_buf = Sprites();
        store.gacha_leg_buf = Sprites();
    }

    static readonly string[] coinRows = { "ui50_shop_coinlist00", "ui50_shop_coinlist02", "ui50_shop_coinlist03", "ui50_shop_coinlist04", "ui50_shop_coinlist05", "ui50_shop_coinlist06" };
    static readonly string[] specialRows = { "ui50_shop_prizelist00", "ui50_shop_splist00", "ui50_shop_splist01", "ui50_shop_splist02" };

    /// <summary>ui50_shop: the tabs, the coin and special lists, close, info and the coin count; hidden until opened.</summary>
    static void ShopWindow(GameObject canvas)
    {
        var shop = UI("ui50_shop", canvas, typeof(Image));
        var tab = UI("tab", shop, typeof(ToggleGroup));
        var group = tab.GetComponent<ToggleGroup>();
        foreach (var name in new[] { "btn_tab1", "btn_tab2" })
        {
            var t = UI(name, tab, typeof(Image), typeof(Toggle)).GetComponent<Toggle>();
            t.group = group;
            UI("Text", t.gameObject, typeof(Text));
        }
        var lists = UI("null", shop);
        var coinList = UI("list", UI("mask_coin", lists, typeof(Image)));
        foreach (var row in coinRows) StoreRow(coinList, row, false);
        var specialList = UI("list", UI("mask_special", lists, typeof(Image)));
        for (int i = 0; i < specialRows.Length; i++) StoreRow(specialList, specialRows[i], i > 0);
        UI("btn_close", shop, typeof(Image), typeof(Button));
        UI("btn_i", shop, typeof(Image), typeof(Button));
        UI("Text", UI("coin", shop, typeof(Image)), typeof(Text));
        shop.SetActive(false);
    }

    /// <summary>A store row (NewStoreItem is added by NewStoreUI): name, comment, price; the once-a-day specials show the time left.</summary>
    static void StoreRow(GameObject list, string name, bool onceADay)
    {
        var row = UI(name, list, typeof(Image), typeof(Button), typeof(Animator));
        UI("Text", row, typeof(Text));
        UI("Text_cont", row, typeof(Text));
        UI("Text_btn", UI("btn", row, typeof(Image)), typeof(Text));
        if (onceADay) UI("Text_btn", UI("time", row, typeof(Image)), typeof(Text));
    }

    /// <summary>ui02_gacha: the random prize's window with its picture.</summary>
    static void GachaWindow(GameObject canvas)
    {
        var gacha = UI("ui02_gacha", canvas, typeof(Image), typeof(Animator));
        var inner = UI("null", gacha);
        UI("image", UI("thumb", inner, typeof(Image)), typeof(Image));
        UI("Text02b", inner, typeof(Text));
    }

    /// <summary>The gacha pictures of one prize kind: one per value 0-5.</summary>
    static Sprite[] Sprites()
    {
        var s = new Sprite[6];
        for (int i = 0; i < s.Length; i++) s[i] = new Sprite();
        return s;
    }

    /// <summary>GameDebug: the Debug button, and the panel it opens with its buttons, fields and dropdowns wired to DebugGame.</summary>
    static void DebugPanel()
    {
        var root = Obj("GameDebug");
        var canvas = UI("Canvas", root, typeof(Canvas));
        var d = Add<DebugGame>(root);
        d.debugBtn = Button(canvas, "debugBtn", "Debug", d.DebugOn);
        // On the Debug button, not on the panel: it fades that button, whose label is found only while it is shown.
        d.visibleBtn = Button(d.debugBtn, "visible", "ボタン\n表示", d.Visible);
        var back = d.debugBack = UI("debugBack", canvas, typeof(Image));
        Button(back, "close", "閉じる", d.DebugClose);
        Button(back, "coin50", "+50", d.OnCoin1);
        Button(back, "coin500", "+500", d.OnCoin2);
        Button(back, "coin5000", "+5000", d.OnCoin3);
        Button(back, "bonusLv1", "ボーナスLv1", d.OnBonusLv1);
        Button(back, "bonusLv2", "ボーナスLv2", d.OnBonusLv2);
        Button(back, "bonusLv3", "ボーナスLv3", d.OnBonusLv3);
        Button(back, "expLv1", "経験値Lv1", d.OnExpLv1);
        Button(back, "expLv2", "経験値Lv2", d.OnExpLv2);
        Button(back, "expLv3", "経験値Lv3", d.OnExpLv3);
        Button(back, "prize1", "プライズ1", d.OnPrise1);
        Button(back, "prize2", "プライズ2", d.OnPrise2);
        Button(back, "prize3", "プライズ3", d.OnPrise3);
        Button(back, "prize4", "プライズ4", d.OnPrise4);
        Button(back, "orb", "オーブ", d.OnOrbMake);
        d.allresetBtn = Button(back, "allReset", "ジャックポッド後リセット", d.OnAllReset);

        var bot = d.botBtn = UI("bot", back, typeof(Image), typeof(Toggle));
        Label(bot, "Bot Off");
        bot.GetComponent<Toggle>().onValueChanged.AddListener(on => d.Bot());
        d.botTime = Dropdown(back, "botTime", "1", "2", "5", "10");
        d.botAdBtn = Button(back, "botAds", "Botダミー広告On", d.OnBotAds);
        d.estoreType = Dropdown(back, "estoreType", "0", "1", "2", "3", "4", "5", "6", "7", "8", "10", "11", "12", "13");

        d.enemyBaseHP = UI("enemyBaseHP", back, typeof(Image), typeof(InputField));
        Button(back, "enemyBaseHPBtn", "敵のベースHP", d.OnEnemyBaseHP);
        d.enemyHP = UI("enemyHP", back, typeof(Image), typeof(InputField));
        d.enemyHPText = Label(UI("enemyHPNow", back), "");
        Button(back, "enemyHPBtn", "敵のHP", d.OnEnemyHP);
        d.jackPodNum = UI("jackPodNum", back, typeof(Image), typeof(InputField));
        d.jackPodNum.GetComponent<InputField>().text = "100";
        Button(back, "jackPod", "ジャックポッド", d.JackPod);
        back.SetActive(false);
    }

    static GameObject Button(GameObject parent, string name, string label, UnityAction onClick)
    {
        var b = UI(name, parent, typeof(Image), typeof(Button));
        Label(b, label);
        b.GetComponent<Button>().onClick.AddListener(onClick);
        return b;
    }

    static Text Label(GameObject parent, string text)
    {
        var t = UI("Text", parent, typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    static GameObject Dropdown(GameObject parent, string name, params string[] options)
    {
        var go = UI(name, parent, typeof(Image), typeof(Dropdown));
        var dd = go.GetComponent<Dropdown>();
        dd.captionText = Label(go, "");
        dd.AddOptions(new List<string>(options));
        return go;
    }
}
