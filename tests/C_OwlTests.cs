// The Owl's two treatments, played through the host from the waiting room to the goodbye.
using System.Text.RegularExpressions;
using Xunit;

public class C_OwlTests
{
    const string mc_Visit = "wait 1\ntap Play\nwait 2\ndrag 1200 300 100 300\nwait 0.5\ntap wr_Owl\nwait 3\ntap Continue\nwait 4\n";
    // An item dragged from its slot and dropped on the patient (the off-patient path resets the hold timer).
    static string f_Put(int slot) => $"drag ChestItem_{slot} 880 250\nwait 2\n";
    // An item held on the patient, inside its f_CheckBounds area, while the steps play.
    static string f_Hold(int slot, string at, float s) => $"down ChestItem_{slot}\nmove {at}\nwait {s}\nup {at}\nwait 1.5\n";

    static string f_Between(string output, string from, string to)
    {
        int start = output.IndexOf("> " + from);
        return output.Substring(start, output.IndexOf("> " + to, start) - start);
    }

    static void f_AssertEnding(string output)
    {
        string looks = output.Substring(output.IndexOf("> look"));
        for (int i = 0; i < 4; i++)
            Assert.Matches($"Task_{i}_Check \\S+ scale 1 ", looks);
        Assert.Matches(@"(?s)Continue \S+ scale .*tap Continue.*anim of_Owl: \d_Bye.*au_musicBG_\d: WaitingRoom", output);
    }

    [Fact]
    public void Mission0_XRayBandageStethoscopePillTwiceSnail_TicksEveryTask()
    {
        string output = C_HostRun.f_Run(mc_Visit + "key A\nwait 5\n" + f_Hold(0, "780 220", 6) +
            "drag ChestItem_1 500 250\nwait 1\n" + f_Put(1) + f_Put(2) + "look\n" + f_Put(2) + "look\n" + f_Put(3) +
            "wait 1\nlook\ntap Continue\nwait 4\n", C_HostRun.f_NewPrefs(0));
        Assert.Matches(@"(?s)of_Owl: 0_Bandage_4.*of_Owl: 0_Stethoscope.*of_Owl: 0_Pill_0.*ChestItem_2_Sprite \S+ scale \S+ sprite Pill_2.*" +
            @"of_Owl: 0_Pill_1.*ChestItem_2_Sprite \S+ scale \S+ sprite Pill_3.*of_Owl: 0_Eat", output);
        // The stethoscope dropped beside the patient goes back to the chest and the step stays.
        string miss = f_Between(output, "drag ChestItem_1 500 250", "drag ChestItem_1 880");
        Assert.Contains("PutDown", miss);
        Assert.DoesNotContain("of_Owl", miss);
        Assert.DoesNotContain("TaskCompleted", miss);
        Assert.Equal(4, Regex.Matches(output, "TaskCompleted").Count);
        f_AssertEnding(output);
    }

    [Fact]
    public void Mission1_CottonSyringeTwiceNeedleThermometer_TicksEveryTask()
    {
        string output = C_HostRun.f_Run(mc_Visit + "wait 1\ndrag ChestItem_3 880 250\n" + f_Hold(0, "880 250", 3.5f) +
            f_Put(1) + f_Put(1) + f_Hold(2, "880 250", 6) + "drag ChestItem_3 880 250\nwait 1.6\nlook\nwait 2\nlook\ntap Continue\nwait 4\n",
            C_HostRun.f_NewPrefs(1));
        // The thermometer is not the cotton's turn: it is not picked up at all.
        string miss = f_Between(output, "drag ChestItem_3", "down ChestItem_0");
        Assert.DoesNotContain("PickUp", miss);
        Assert.DoesNotContain("of_Owl", miss);
        Assert.Matches(@"(?s)of_Owl: 1_Cotton_2.*of_Owl: 1_Syringe_0.*of_Owl: 1_Syringe_1.*of_Owl: 1_Needle_4.*of_Owl: 1_Thermometer", output);
        Assert.Equal(4, Regex.Matches(output, "TaskCompleted").Count);
        f_AssertEnding(output);
    }
}
