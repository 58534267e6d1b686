// Test helper: runs the host program as a child process with a command script and its own
// PlayerPrefs file, and returns what it printed.
using System;
using System.Diagnostics;
using System.IO;

public static class C_HostRun
{
    /// <summary>
    /// A fresh PlayerPrefs file, unless prefsPath names one to reuse (launches in a row).
    /// </summary>
    public static string f_Run(string script, string prefsPath = null)
    {
        prefsPath ??= f_NewPrefs();
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "exec \"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        info.Environment["PLAYERPREFS"] = prefsPath;
        using Process process = Process.Start(info);
        process.StandardInput.Write(script.Replace("\r", ""));
        process.StandardInput.Close();
        var output = process.StandardOutput.ReadToEndAsync();
        var error = process.StandardError.ReadToEndAsync();
        process.WaitForExit();
        return output.Result + error.Result;
    }

    /// <summary>
    /// A new PlayerPrefs file; with a mission type, the game's first Play takes that type.
    /// </summary>
    public static string f_NewPrefs(int missionType = -1)
    {
        string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
        if (missionType >= 0)
            File.WriteAllText(path, "0=" + missionType + "\n");
        return path;
    }
}
