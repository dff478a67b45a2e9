// The scenes as the Unity editor would hold them, built in code: each object the scripts find by name,
// path or tag, each component a scene holds, and each prefab the scripts instantiate. Art and sound are
// blank placeholders (Art.Fill).
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("logo", Logo);
        Engine.RegisterScene("title", Title);
        Engine.RegisterScene("TestModel", Game);
    }

    /// <summary>A new object under a parent (or at the root), active, at a local position.</summary>
    public static GameObject Obj(string name, GameObject parent = null, Vector3? at = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (at.HasValue) go.transform.localPosition = at.Value;
        return go;
    }

    /// <summary>A uGUI object: a RectTransform, and the components given.</summary>
    public static GameObject UI(string name, GameObject parent, params Type[] components)
    {
        var go = Obj(name, parent);
        go.AddComponent<RectTransform>();
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        var c = go.AddComponent<T>();
        Art.Fill(c);
        return c;
    }

    /// <summary>A prefab asset: outside the scene until a script instantiates it.</summary>
    public static GameObject Prefab(string name, Action<GameObject> build = null)
    {
        return Engine.Prefab(name, build);
    }

    static void Logo()
    {
        Add<Logo>(Obj("Logo"));
        var sound = Add<MedalSound>(Obj("MedalSound"));
        // Each god's stage-start sound, in EnemyType order.
        sound.stage_start_buf = Array.ConvertAll(gods, g => (AudioSource)Art.Blank(typeof(AudioSource), sound, "stage_start_" + g));
    }

    static void Title()
    {
        var ui = Obj("TitleUI");
        var canvas = UI("Canvas", ui, typeof(Canvas));
        var title = UI("ui00_title", canvas);
        UI("touch", title, typeof(Image), typeof(Button));
        UI("LB", title, typeof(Image), typeof(Button));
        var rb = UI("RB", title, typeof(Image), typeof(Button));
        UI("balloon", rb, typeof(Image)).SetActive(false);

        Add<Title>(Obj("Title"));
        var state = Obj("TitleStateSystem");
        var js = Add<JSStream>(state);
        Add<TitleFileManager>(state).jsStream = js;
        Add<TitleStateSystem>(state);

        var help = Add<TitleHelp>(Obj("TitleHelp"));
        help.helpUIPrefab = HelpPrefab("ui01_help");
        help.helpUIEnPrefab = HelpPrefab("ui01_help_en");
        Add<MoreBtn>(Obj("MoreBtn"));

        var debug = Obj("TitleDebug");
        var debugCanvas = UI("Canvas", debug, typeof(Canvas));
        var dt = Add<DebugTitle>(debug);
        UI("DeleteSave", debugCanvas, typeof(Button)).GetComponent<Button>().onClick.AddListener(dt.DeleteSave);
    }

    /// <summary>The help page: its close button first, then the bg that the scripts make a button of.</summary>
    public static GameObject HelpPrefab(string name)
    {
        return Prefab(name, p =>
        {
            p.AddComponent<RectTransform>();
            p.AddComponent<Image>();
            UI("close", p, typeof(Image), typeof(Button));
            UI("bg", p, typeof(Image));
        });
    }
}

/// <summary>Fills a component's empty art fields with blank placeholders, as imported assets would.</summary>
public static class Art
{
    public static void Fill(Component c)
    {
        const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        foreach (var fi in c.GetType().GetFields(f))
        {
            if (!fi.IsPublic && fi.GetCustomAttribute<SerializeField>() == null) continue;
            if (fi.GetValue(c) != null) continue;
            var t = fi.FieldType;
            if (t.IsArray) { if (IsArt(t.GetElementType())) fi.SetValue(c, Array.CreateInstance(t.GetElementType(), 0)); }
            else if (IsArt(t)) fi.SetValue(c, Blank(t, c, fi.Name));
        }
    }

    /// <summary>A sound placeholder: an object that holds only an AudioSource.</summary>
    public static bool IsSound(GameObject go)
    {
        return go.GetComponent<AudioSource>() != null && go.GetComponents<Component>().Length == 2;
    }

    static bool IsArt(Type t)
    {
        return t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(Material) || t == typeof(Font) || t == typeof(GUIStyle)
            || t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(AudioSource);
    }

    public static object Blank(Type t, Component c, string name)
    {
        if (t == typeof(Texture) || t == typeof(Texture2D)) return new Texture2D(8, 8) { name = name };
        if (t == typeof(Material)) return new Material { name = name };
        if (t == typeof(Font)) return new Font(name);
        if (t == typeof(GUIStyle)) return new GUIStyle();
        if (t == typeof(Sprite)) return new Sprite();
        if (t == typeof(AudioClip)) return new AudioClip();
        if (t == typeof(AudioSource))
        {
            var go = new GameObject(name);
            go.transform.SetParent(c.transform, false);
            return go.AddComponent<AudioSource>();
        }
        return null;
    }
}
