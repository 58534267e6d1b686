// The start, the main menu, and the saved mission type, played through the host.
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class C_MenuTests
{
    /// <summary>
    /// Finds every output line that starts with the given name and a space (Multiline lets ^ and $
    /// match per line), takes the look-th of them (0-based) and returns its field-th
    /// space-separated token. On a line such as "Task_0_Check 478,655 scale 0 ", field 1 is the
    /// position and field 3 the value after "scale". Fewer matching lines than look + 1 throws.
    /// </summary>
    private static string f_Field(string output, string name, int look, int field)
    {
        MatchCollection lines = Regex.Matches(output, "^" + name + " .*$", RegexOptions.Multiline);
        return lines[look].Value.Split(' ')[field];
    }

    [Fact]
    public void Start_PlaysMenuMusic_PulsesPlay_ScrollsClouds_TurnsSun()
    {
        // The two looks 0.4 s apart are what the assertions below compare, first against second.
        string output = C_HostRun.f_Run("wait 1\nlook\nwait 0.4\nlook\n");
        Assert.Matches(@"sound \S+: MainMenu", output);
        Assert.Contains("Exit ", output);
        Assert.Contains("Rate ", output);
        Assert.Contains("Dradetec ", output);
        // Play's scale token, the clouds' position and the sun's sixth token must each differ
        // between the two looks.
        Assert.NotEqual(f_Field(output, "Play", 0, 3), f_Field(output, "Play", 1, 3));
        Assert.NotEqual(f_Field(output, "MainMenu_Clouds", 0, 1), f_Field(output, "MainMenu_Clouds", 1, 1));
        Assert.NotEqual(f_Field(output, "MainMenu_Sun", 0, 5), f_Field(output, "MainMenu_Sun", 1, 5));
    }

    [Fact]
    public void Rate_OpensStore_AndMenuStaysUsable()
    {
        string output = C_HostRun.f_Run("wait 1\ntap Rate\nwait 1\ntap Dradetec\nwait 1\n");
        Assert.Contains("store: rate page opened", output);
        Assert.Contains("site: developer site opened", output);
    }

    [Fact]
    public void Exit_AnswersYes_AndEndsTheProgram()
    {
        string output = C_HostRun.f_Run("wait 1\ntap Exit\nwait 1\nlook\n");
        Assert.Contains("exit dialog: yes, closing", output);
        // Every command the host reads is echoed as "> command", so a missing "> look" shows the
        // program ended before reading it.
        Assert.DoesNotContain("> look", output);
    }

    [Fact]
    public void MissionType_ComesFromTheSavedValue_AndFlipsForTheNextLaunchAndEachPlay()
    {
        // One prefs file shared by both launches; it starts empty, and the first launch's seven
        // patients all idle with the 0_ prefix.
        string prefs = C_HostRun.f_NewPrefs();
        string first = C_HostRun.f_Run("wait 1\ntap Play\nwait 2\n", prefs);
        Assert.Equal(7, Regex.Matches(first, @"anim wr_\w+: 0_Idle_0").Count);
        Assert.Equal("0=1", File.ReadAllText(prefs).Trim());

        string second = C_HostRun.f_Run("wait 1\ntap Play\nwait 2\ntap Back\nwait 2\nlook\ntap Play\nwait 2\n", prefs);
        // plays[1] holds the output after the first Play of the second launch and plays[2] the
        // output after its second Play, so each count covers one visit to the waiting room.
        string[] plays = second.Split("> tap Play");
        Assert.Equal(7, Regex.Matches(plays[1], @"anim wr_\w+: 1_Idle_0").Count);
        Assert.Equal(7, Regex.Matches(plays[2], @"anim wr_\w+: 0_Idle_0").Count);
        Assert.Equal("0=1", File.ReadAllText(prefs).Trim());
    }
}
