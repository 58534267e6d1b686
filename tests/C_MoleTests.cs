// The Mole's two treatments (animal 3), played through the host from the waiting room to the wardrobe.
using Xunit;

public class C_MoleTests
{
    /// <summary>
    /// Starts the game, drags from x 1200 to 100 to scroll the waiting room, taps the Mole, waits
    /// out its story and closes it with Continue.
    /// </summary>
    private const string mk_Visit = "wait 1\ntap Play\nwait 2\ndrag 1200 300 100 300\nwait 0.5\ntap wr_Mole\nwait 3\ntap Continue\nwait 4\n";

    [Fact]
    public void Mission0_ThermometerCompressWaterSuncream_TicksAllTasks_AndOpensTheCaps()
    {
        // Mission 0 is forced through the prefs. ChestItem_1 is dropped on the patient first,
        // which is out of order, and ChestItem_0 is dropped off it at 500,300. After that, items 0
        // to 2 are dropped in order. Item 3 is carried through 500,300 onto the patient and held
        // for 4.5 s. The look taken during that hold and the one after release are what looks[2]
        // and looks[3] check.
        string all = C_HostRun.f_Run(mk_Visit +
            "# mistakes: the compress is not the first item, the thermometer dropped off the patient\n" +
            "drag ChestItem_1 784 300\ndrag ChestItem_0 500 300\nwait 1\nlook\n" +
            "drag ChestItem_0 784 300\nwait 2\ndrag ChestItem_1 784 300\nwait 2\ndrag ChestItem_2 784 300\nwait 2\n" +
            "down ChestItem_3\nmove 500 300\nmove 784 300\nwait 4.5\nlook\nup 784 300\nwait 3\nlook\n",
            C_HostRun.f_NewPrefs(0));
        // Splitting on "> look" makes looks[0] everything before the first look and each later
        // entry one look's printout plus the commands that follow it.
        string[] looks = all.Split("> look");
        Assert.Contains("skin of_Mole: Suncream", looks[0]);
        Assert.Matches(@"sound \S+: PutDown", looks[0]);
        // The out-of-order item produces a PutDown but no treatment animation, and the first task
        // stays unticked in the next look.
        Assert.DoesNotContain("anim of_Mole: 0_Thermometer", looks[0]);
        Assert.Contains("Task_0_Check 478,655 scale 0 ", looks[1]);
        Assert.Contains("of_Mole 784,324 scale 1 anim 0_Idle_0 ", looks[1]);
        // The trailing newline makes each name match whole, so for example "0_Suncream_3" cannot
        // be satisfied by a longer name that starts with it.
        foreach (string anim in new[] { "0_Thermometer", "0_Compress", "0_Hands_0", "0_Drink", "0_Suncream_0", "0_Suncream_3", "0_Idle_3" })
            Assert.Contains("anim of_Mole: " + anim + "\n", all);
        Assert.Contains("skin of_Mole: Empty", all);
        // looks[2] is printed while item 3 is still held, so all four tasks are ticked before the
        // finger is lifted.
        for (int i = 0; i < 4; i++)
            Assert.Matches("Task_" + i + @"_Check \S+ scale 1 ", looks[2]);
        Assert.Contains("anim Locker: 0", all);
        Assert.Contains("Cloth_0 226,540 scale 1 sprite Caps_0", looks[3]);
    }

    [Fact]
    public void Mission1_CompressMixtureBandageCandy_TicksAllTasks_AndOpensTheGlasses()
    {
        // Mission 1 is forced. The spoon (item 1) is held at the mouth for 1.5 s and then for 3 s;
        // only the longer hold is expected to tick its task. Item 2 is held for 5 s at 838,490.
        string all = C_HostRun.f_Run(mk_Visit +
            "drag ChestItem_0 784 300\nwait 2\n" +
            "# the spoon taken out of the mouth too early: the mole closes it, the task stays open\n" +
            "down ChestItem_1\nmove 600 400\nmove 910 540\nwait 1.5\nup 910 540\nwait 2\nlook\n" +
            "down ChestItem_1\nmove 600 400\nmove 910 540\nwait 3\nup 910 540\nwait 2\n" +
            "down ChestItem_2\nmove 500 400\nmove 838 490\nwait 5\nup 838 490\nwait 1\nlook\n" +
            "drag ChestItem_3 784 300\nwait 3\nlook\n",
            C_HostRun.f_NewPrefs(1));
        string[] looks = all.Split("> look");
        Assert.Contains("anim of_Mole: 1_Compress", looks[0]);
        Assert.Contains("anim of_Mole: 1_Mixture_3\n", looks[0]);
        // The echo of the first release must be followed directly by 1_Mixture_1, which ties that
        // animation to the early release.
        Assert.Contains("> up 910 540\nanim of_Mole: 1_Mixture_1\n", looks[0]);
        Assert.Contains("of_Mole 784,324 scale 1 anim 1_Idle_1", looks[1]);
        // After the early release the second task is still at scale 0 and the mole is back at its
        // centre, idling.
        Assert.Contains("Task_1_Check 586,655 scale 0 ", looks[1]);
        foreach (string anim in new[] { "1_Mixture_4", "1_Bandage_0", "1_Bandage_3" })
            Assert.Contains("anim of_Mole: " + anim + "\n", all);
        for (int i = 0; i < 3; i++)
            Assert.Matches("Task_" + i + @"_Check \S+ scale 1 ", looks[2]);
        Assert.Contains("anim of_Mole: 1_Eat", all);
        Assert.Contains("anim Locker: 0", all);
        Assert.Contains("Cloth_0 226,540 scale 1 sprite Glasses_0", looks[3]);
    }
}
