// The game scene "TestModel", built in code. Its parts stand in their own files: GameCore.cs (camera,
// table, medals, items, prize pieces, HUD, save), GameBattle.cs (battle, gods, crew, tsunami, coin
// showers, towers), GamePrizes.cs (prize collection, maelstrom), GameShop.cs (store, video offers, help,
// debug panel, bot). Awake and the frame messages run in creation order, so StateSystem, whose Awake loads
// the save, comes after all whose Awake resets what it restores.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

    /// <summary>A prefab by name, built once per scene load by its builder, shared by all who use it.</summary>
    public static GameObject Asset(string name, Action<GameObject> build)
    {
        if (!assets.TryGetValue(name, out var p)) assets[name] = p = Prefab(name, build);
        return p;
    }

    static void Game()
    {
        assets.Clear();
        GameCore();
        GameBattle();
        GamePrizes();
        GameShop();
        GameState();
        PrizeWindow();
        StoreUI();
    }
}
