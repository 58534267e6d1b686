// The Hedgehog's two treatments, played through the host from the waiting room to Ending.
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class C_HedgehogTests
{
    private const string mc_ToOffice = "wait 1\ntap Play\nwait 3\nlook\ntap wr_Hedgehog\nwait 3\ntap Continue\nwait 5\n";

    /// <summary>
    /// The output of each `look`, in order.
    /// </summary>
    private static string[] f_Looks(string output)
    {
        return output.Split("> look\n").Skip(1).Select(s => s.Split("\n> ")[0]).ToArray();
    }

    /// <summary>
    /// Every task ticked after the last one (the pear is no task), then Ending shows Continue.
    /// </summary>
    private static void f_AssertAllTickedThenContinue(string lastTaskLook, string endLook)
    {
        for (int i = 0; i < 3; i++)
            Assert.Matches("Task_" + i + @"_Check \S+ scale 1 ", lastTaskLook);
        Assert.DoesNotContain("Continue", lastTaskLook);
        Assert.Contains("Continue ", endLook);
    }

    [Fact]
    public void Mission0_CombShampooSalvePear_TicksEveryTask_AndEnds()
    {
        string output = C_HostRun.f_Run(mc_ToOffice + "look\n" +
            "down ChestItem_0\nmove 500 300\nmove 784 270\nwait 2\nlook\nwait 2\nup 784 270\nwait 2\n" +
            "down ChestItem_1\nmove 784 270\nwait 1\nlook\nwait 3\nup 784 270\nwait 3\n" +
            "down ChestItem_2\nmove 784 270\nwait 4\nlook\nup 784 270\nwait 3\n" +
            "drag ChestItem_3 784 270\nwait 3\ndrag ChestItem_3 784 270\nwait 3\ndrag ChestItem_3 784 270\nwait 4\nlook\n",
            C_HostRun.f_NewPrefs(0));
        string[] looks = f_Looks(output);
        Assert.Matches(@"wr_Hedgehog_Flies \S+ scale 1 particles", looks[0]);
        Assert.Matches(@"of_Hedgehog_Flies \S+ scale 1 particles", looks[1]);
        Assert.Contains("mesh alpha 1", looks[1].Split('\n').Single(l => l.StartsWith("of_Hedgehog_Leaves")));
        // Combing: dust flies and the leaves fade.
        Assert.Contains("ParticlesDust", looks[2]);
        Assert.Matches(@"of_Hedgehog_Leaves \S+ scale 1 mesh alpha 0\.\d+", looks[2]);
        Assert.Contains("anim of_Hedgehog: 0_Comb_3", output);
        // Shampoo: its own bottle animation and sound, foam, then the flies are gone.
        Assert.Contains("ParticlesFoam", looks[3]);
        Assert.Contains("anim ChestItem_1_Shampoo: 2", output);
        Assert.Contains("sound MedicineChestContainer: Shampoo", output);
        Assert.DoesNotContain("Flies", looks[4]);
        // Salve: it shows, and the healed skin comes with the end of 0_Salve_3.
        Assert.Matches(@"of_Hedgehog_Salve \S+ scale 1 mesh alpha 1", looks[4]);
        Assert.Contains("skin of_Hedgehog: 0", output);
        Assert.Contains("anim of_Hedgehog: 0_Eat_2", output);
        f_AssertAllTickedThenContinue(looks[4], looks[5]);
    }

    [Fact]
    public void Mission1_TweezersSalvePatchesPear_TicksEveryTask_AndAMisplacedPatchIsReturned()
    {
        // A patch sits where the finger is 0.15 world units (54 px) higher: the middle of the
        // hedgehog is no patch place, then the five places of f_CheckHedgehogPatches.
        string output = C_HostRun.f_Run(mc_ToOffice +
            string.Concat(Enumerable.Repeat("drag ChestItem_0 784 270\nwait 2\n", 5)) +
            "down ChestItem_1\nmove 784 270\nwait 4\nup 784 270\nwait 3\n" +
            "drag ChestItem_2 784 270\nwait 1\nlook\n" +
            "drag ChestItem_2 793 432\nwait 2\ndrag ChestItem_2 730 311\nwait 2\ndrag ChestItem_2 838 311\nwait 2\n" +
            "drag ChestItem_2 730 176\nwait 2\ndrag ChestItem_2 838 176\nwait 2\nlook\n" +
            "drag ChestItem_3 784 270\nwait 3\ndrag ChestItem_3 784 270\nwait 3\ndrag ChestItem_3 784 270\nwait 4\nlook\n",
            C_HostRun.f_NewPrefs(1));
        string[] looks = f_Looks(output);
        Assert.DoesNotContain("Flies", looks[0]);
        for (int i = 0; i < 5; i++)
            Assert.Contains("anim of_Hedgehog: 1_Sting_" + i, output);
        Assert.Contains("skin of_Hedgehog: 2", output);
        string miss = output.Split("> drag ChestItem_2 784 270")[1].Split("> look")[0];
        Assert.Contains("PutDown", miss);
        Assert.DoesNotContain("Patch", miss);
        Assert.DoesNotContain("of_Hedgehog_Patch", looks[1]);
        Assert.Matches(@"Task_2_Check \S+ scale 0 ", looks[1]);
        Assert.Equal(5, Regex.Matches(output, @"sound \S+: Patch").Count);
        Assert.Equal(5, Regex.Matches(looks[2], @"of_Hedgehog_Patch_\d \S+ scale 1 sprite Patch").Count);
        Assert.Contains("anim of_Hedgehog: 1_Eat_2", output);
        f_AssertAllTickedThenContinue(looks[2], looks[3]);
    }
}
