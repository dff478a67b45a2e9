// The game scene's prize collection (PrizeManage and its window) and the maelstrom.
using UnityEngine;

public static partial class Scenes
{
    static void GamePrizes()
    {
        Add<PrizeManage>(Obj("PrizeManage"));
        Add<PrizeBtn>(Obj("PrizeBtn"));
        Add<PrizeSellButton>(Obj("PrizeSellButton"));
        Add<SellectArrow>(Obj("SellectArrow"));

        Add<VacumBtn>(Obj("VacumBtn"));
        // The maelstrom's particles: each flies toward the pocket for 1.5 s.
        var cyclone = Add<CycloneEffect>(Obj("CycloneEffect"));
        cyclone.particle = Prefab("cyclone_particle", p =>
        {
            p.AddComponent<ParticleEmitter>();
            p.AddComponent<ParticleAnimator>();
            p.AddComponent<MeshRenderer>();
            Add<CycloneMover>(p);
        }).transform;
    }

    /// <summary>The prize collection, made after StateSystem as the store is (GameShop.cs's StoreUI): its own camera (off until the window opens) away from the table, and
    /// the window the script puts 1 unit before it, where its 90-degree view makes 1 unit half the screen
    /// height. Each prize type is a row, 0.6 units below the one before (SetFocus scrolls by that): its
    /// badge target (the badge shows above it) and its six pieces in a line just below, one every 0.22
    /// units, so that the pieces' tap boxes (8 % of the screen each side) and the badge bands of two rows
    /// do not overlap.</summary>
    static void PrizeWindow()
    {
        var camObj = Obj("PrizeCamera", null, new Vector3(0, 100, 0));
        var cam = camObj.AddComponent<Camera>();
        cam.fieldOfView = 90;
        cam.depth = 5;

        var window = Obj("PrizeCollectWindow", null, new Vector3(-0.2f, 100, 1));
        Add<PrizeCollectWindow>(window).setCamera = cam;
        Add<PrizeText>(Obj("PrizeText", window, new Vector3(0.2f, 0.4f, 0))).cam = cam;
        for (int type = 0; type < PrizeManage.prize_type; type++)
        {
            var row = Obj("PrizeRow" + type, window, new Vector3(0, -0.6f * type, 0));
            var badge = Add<PrizeCollectButton>(row);
            badge.type = type;
            badge.cam = cam;
            badge.target = Obj("badge", row, new Vector3(-0.4f, 0, 0)).transform;
            for (int val = 0; val < PrizeManage.prize_val; val++)
            {
                var piece = Obj("piece" + type + val, row, new Vector3(-0.35f + 0.22f * val, -0.02f, 0));
                var num = Add<PrizeNumText>(piece);
                num.type = type;
                num.value = val;
                Obj("model", piece).AddComponent<MeshRenderer>();
            }
        }
        camObj.SetActive(false);
    }
}
