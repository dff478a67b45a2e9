// Runs player/ as its own process, with its own data folder, on a short command list.
using System.Diagnostics;

public sealed class PlayerRun : IDisposable
{
    public readonly string Data = Path.Combine(Path.GetTempPath(), "medal-" + Guid.NewGuid().ToString("N"));
    public string Output = "";

    public PlayerRun() { Directory.CreateDirectory(Data); }

    public string SavePath { get { return Path.Combine(Data, "dk93kdkd09mm"); } }

    /// <summary>Runs the commands (one a line) and returns what the player printed.</summary>
    public string Run(string commands, string lang = null)
    {
        var dll = Path.Combine(AppContext.BaseDirectory, "Player.dll");
        var psi = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        psi.ArgumentList.Add(dll);
        psi.ArgumentList.Add("--data");
        psi.ArgumentList.Add(Data);
        psi.Environment.Remove("LC_ALL");
        psi.Environment["LANG"] = lang ?? "en_US.UTF-8";
        using var p = Process.Start(psi)!;
        p.StandardInput.Write(commands.Replace("\r", ""));
        p.StandardInput.Close();
        var err = p.StandardError.ReadToEndAsync();
        Output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Output += err.Result;
        return Output;
    }

    /// <summary>The title scene after the logo, then the commands.</summary>
    public string Title(string commands, string lang = null) { return Run("frames 130\n" + commands, lang); }

    /// <summary>The game scene started from the title, then the commands.</summary>
    public string Game(string commands, string lang = null)
    {
        return Title("click /TitleUI/Canvas/ui00_title/touch\nframes 3\n" + commands, lang);
    }

    /// <summary>The lines that start with the prefix, in order.</summary>
    public List<string> Lines(string prefix)
    {
        return Output.Split('\n').Select(l => l.TrimEnd()).Where(l => l.StartsWith(prefix)).ToList();
    }

    public int SaveInt(int offset)
    {
        var b = File.ReadAllBytes(SavePath);
        return BitConverter.ToInt32(b, offset);
    }

    public void Dispose() { try { Directory.Delete(Data, true); } catch (IOException) { } }
}
