// `show`: one line of what the game's HUD shows.
public static class Hud
{
    public static string Show()
    {
        return "";
    }
}
