// Stand-in for the native message dialogs, under both names the scripts use: AndroidMesWindow holds every
// member, iOSMesWindow derives from it, so both reach the same state.
// A dialog opened with SetMessage (one OK button) or SetMesSelect (yes / no) is logged with Debug.Log and
// stays open until the player answers it through player/ (`answer N` calls Answer).
// CheckMessageEnd: 0 while a dialog is open (or none was answered since the last clear); once answered,
// 1 for OK / yes and 2 for no, until MessageClr, Initialize or the next dialog.
using UnityEngine;

public class AndroidMesWindow
{
    static bool open, select;
    static int answer;
    static string title, message;

    /// <summary>Back to a fresh start: no dialog, no answer.</summary>
    public static void TestReset() { open = select = false; answer = 0; title = message = null; }

    public static void Initialize() { open = false; answer = 0; }
    public static void MesRelease() { }
    /// <summary>Forgets the last answer.</summary>
    public static void MessageClr() { answer = 0; }
    /// <summary>Closes the wait indicator of a purchase; none is shown here.</summary>
    public static void EndWaitMessage() { }

    /// <summary>Opens a dialog with one OK button.</summary>
    public static void SetMessage(string title, string message) { Open(title, message, false); }
    /// <summary>Opens a dialog with yes and no.</summary>
    public static void SetMesSelect(string title, string message) { Open(title, message, true); }

    static void Open(string t, string m, bool yesNo)
    {
        open = true; select = yesNo; answer = 0;
        title = t ?? string.Empty; message = m ?? string.Empty;
        Debug.Log("Dialog \"" + OneLine(title) + "\": " + OneLine(message) + (yesNo ? " (answer 1 yes, 2 no)" : " (answer 1 OK)"));
    }
    static string OneLine(string s) { return s.Replace("\r", "").Replace("\n", " "); }

    /// <summary>0 while open; then 1 OK / yes, 2 no.</summary>
    public static int CheckMessageEnd() { return open ? 0 : answer; }

    /// <summary>The player's answer to the open dialog: 1 OK / yes, 2 no (a dialog with only OK takes any answer as OK).</summary>
    public static void Answer(int n)
    {
        if (!open) { Debug.Log("Dialog: none open to answer"); return; }
        if (n != 1 && n != 2) { Debug.Log("Dialog: answer 1 or 2"); return; }
        if (!select) n = 1;
        open = false;
        answer = n;
        Debug.Log("Dialog answered: " + (select ? (n == 1 ? "yes" : "no") : "OK"));
    }
}

public class iOSMesWindow : AndroidMesWindow
{
}
