// The game scene "TestModel", built in code.
using UnityEngine;

public static partial class Scenes
{
    static void Game()
    {
    }
}
