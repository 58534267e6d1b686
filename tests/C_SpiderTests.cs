// The Spider's two treatments, played through the host from the waiting room to the goodbye.
using Xunit;

public class C_SpiderTests
{
    // Waiting room scrolled to the Spider, office, story closed; the chest items are dragged onto the
    // spider's centre (784,324, passing beside it at 500,324 as a drag from the chest does: its collider spans 54..594 px high, the bandage box 0.2..0.8 of it).
    private const string mc_Visit = "wait 1\ntap Play\nwait 2\ndrag 1200 400 50 400\ndrag 1200 400 50 400\ndrag 1200 400 50 400\n"
        + "tap wr_Spider\nwait 3\ntap Continue\nwait 4\n";

    private static string f_Use(int item, float hold) => $"down ChestItem_{item}\nmove 500 324\nmove 784 324\nwait {hold}\nup 784 324\nwait 2\n";

    private static void f_AssertDone(string output, int mission, int tasks, string anims)
    {
        Assert.Contains($"anim of_Spider_Story_{mission}: animation", output);
        string[] parts = output.Split("> tap Continue");
        string end = parts[parts.Length - 2];
        Assert.Matches("anim of_Spider: " + anims.Replace(" ", @"\n(?:.*\n)*?anim of_Spider: "), end);
        for (int i = 0; i < tasks; i++)
            Assert.Matches($@"Task_{i}_Check \S+ scale 1 sprite Check", end);
        Assert.Matches(@"Continue \S+ scale [\d.]+ sprite Continue", end.Substring(end.LastIndexOf("> look")));
        Assert.Contains($"anim of_Spider: {mission}_Bye", parts[parts.Length - 1]);
        Assert.Contains("sound au_musicBG_1: WaitingRoom", parts[parts.Length - 1]);
    }

    [Fact]
    public void Mission0_XRayBandageTonometerPillTwiceFly_TicksEveryTask_AndEnds()
    {
        // The bandage held on the spider's upper edge, above the bandage box, does nothing.
        string output = C_HostRun.f_Run(mc_Visit + "key A\nwait 5\ndown ChestItem_0\nmove 784 500\nwait 1\nup 784 500\nwait 1\nlook\n"
            + "down ChestItem_0\nmove 500 324\nmove 784 324\nwait 5\nup 784 324\nwait 1\n" + f_Use(1, 3) + f_Use(2, 3) + f_Use(2, 3) + "look\n" + f_Use(3, 3)
            + "wait 1\nlook\ntap Continue\nwait 3\n", C_HostRun.f_NewPrefs(0));
        string mistake = output.Substring(output.IndexOf("> move 784 500"), output.IndexOf("> move 500 324") - output.IndexOf("> move 784 500"));
        Assert.DoesNotContain("anim of_Spider", mistake);
        Assert.Matches(@"sound \S+: PutDown", mistake);
        Assert.Matches(@"Task_1_Check \S+ scale 0 ", mistake);
        Assert.Matches(@"of_Spider \S+ scale 1 anim 0_Idle_1 ", mistake);
        f_AssertDone(output, 0, 4, "0_Bandage_0 0_Bandage_1 0_Bandage_2 0_Bandage_3 0_Tonometer 0_Pill_0 0_Pill_1 0_Eat");
    }

    [Fact]
    public void Mission1_CompressBandageTonometerCandy_TicksEveryTask_AndEnds()
    {
        // The compress dropped beside the spider goes back to the chest and nothing advances.
        string output = C_HostRun.f_Run(mc_Visit + "wait 1\ndown ChestItem_0\nmove 1100 150\nwait 3\nup 1100 150\nwait 1\nlook\n"
            + f_Use(0, 3) + "down ChestItem_1\nmove 500 324\nmove 784 324\nwait 5\nup 784 324\nwait 1\n" + f_Use(2, 3) + "look\n" + f_Use(3, 3)
            + "wait 1\nlook\ntap Continue\nwait 3\n", C_HostRun.f_NewPrefs(1));
        string mistake = output.Substring(output.IndexOf("> move 1100 150"), output.IndexOf("> move 500 324") - output.IndexOf("> move 1100 150"));
        Assert.DoesNotContain("anim of_Spider", mistake);
        Assert.Matches(@"sound \S+: PutDown", mistake);
        Assert.Matches(@"Task_0_Check \S+ scale 0 ", mistake);
        f_AssertDone(output, 1, 3, "1_Compress 1_Bandage_0 1_Bandage_1 1_Bandage_2 1_Bandage_3 1_Tonometer 1_Refusal");
    }
}
