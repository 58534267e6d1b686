// The office visit, the x-ray, the wardrobe and the farewell, played through the host.
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class C_OfficeTests
{
    /// <summary>
    /// Starts the game and waits for the waiting room.
    /// </summary>
    private const string ms_start = "wait 1\ntap Play\nwait 2\n";
    /// <summary>
    /// Press at x 1200, slide to 100 and hold 1.5 s before releasing; the seven-visit script uses
    /// it twice to reach the later patients.
    /// </summary>
    private const string ms_scroll = "down 1200 360\nmove 100 360\nwait 1.5\nup 100 360\n";
    /// <summary>
    /// Drops the first garment on 1054,324, the spot where the wardrobe test's Cloth_2 is worn.
    /// </summary>
    private const string ms_wear = "wait 2\ndrag Cloth_0 1054 324\nwait 1\n";

    /// <summary>
    /// Taps the patient (a name or "X Y") and Continue under its story.
    /// </summary>
    private static string f_Visit(string patient) => $"tap {patient}\nwait 2\ntap Continue\nwait 4\n";

    /// <summary>
    /// Chest items dragged onto the patient and held, "item[:seconds][@x,y]" each (2.5 s on its body by default).
    /// </summary>
    private static string f_Treat(string steps) => string.Concat(steps.Split(' ').Select(s =>
    {
        // One token: a single-digit item, an optional ":seconds" and an optional "@x,y". For
        // example, "2:3.5@928,511" holds ChestItem_2 at 928 511 for 3.5 s, and a bare "3" holds
        // ChestItem_3 at 784 270 for 2.5 s.
        Match m = Regex.Match(s, @"^(\d)(?::([\d.]+))?(?:@(\d+),(\d+))?$");
        string p = m.Groups[3].Success ? m.Groups[3].Value + " " + m.Groups[4].Value : "784 270";
        // With ":0" the item is released at once, which makes the step a plain drop; every step
        // then waits 2.5 s for the patient's reaction.
        return $"down ChestItem_{m.Groups[1].Value}\nmove {p}\nwait {(m.Groups[2].Success ? m.Groups[2].Value : "2.5")}\nup {p}\nwait 2.5\n";
    }));

    /// <summary>
    /// Taps every sweet, then drags bone j onto slot j (four a row from 802,486, 126 by 144 px apart), dropped offset px low.
    /// </summary>
    private static string f_XRay(string sweet, int sweets, string bone, int bones, int offset) =>
        string.Concat(Enumerable.Range(0, sweets).Select(i => $"tap {sweet}{i}\n")) +
        string.Concat(Enumerable.Range(0, bones).Select(j => $"drag {bone}_{j} {802 + j % 4 * 126} {486 - j / 4 * 144 - offset}\n"));

    /// <summary>
    /// What each `look` printed, in order.
    /// </summary>
    private static string[] f_Looks(string output) =>
        Regex.Matches(output, @"^> look\n((?:(?!> ).*\n)*)", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

    /// <summary>
    /// The seven mission-0 treatments from the waiting room, each finished through Ending or the wardrobe.
    /// </summary>
    private static readonly string ms_sevenVisits = ms_start
        + f_Visit("wr_Fox") + f_Treat("0 0 1 2:3.5@928,511 3:0") + "tap of_Fox\nwait 2\ntap of_Fox\nwait 4\n" + ms_wear + "tap Continue\nwait 4\n"
        + f_Visit("wr_Bat") + f_Treat("0:3@892,234 1 1 2:6@892,234 3 3 3") + "wait 2\ntap Continue\nwait 4\n"
        + f_Visit("wr_Hedgehog") + f_Treat("0:4 1:4 2:4 3 3 3") + "wait 2\ntap Continue\nwait 4\n"
        + f_Visit("1220 252") + f_Treat("0 1 2 3:4") + ms_wear + "tap Continue\nwait 4\n" + ms_scroll + ms_scroll
        + f_Visit("wr_Owl") + f_XRay("Candy", 3, "Bone", 5, 83) + "wait 5\n" + f_Treat("0:7@784,216 1 2 2 3") + "wait 2\ntap Continue\nwait 4\n"
        + f_Visit("wr_Rabbit") + f_Treat("0:4@676,270 1:4@676,270 2 3 3 3") + ms_wear + "tap Continue\nwait 4\n"
        + f_Visit("wr_Spider") + f_XRay("Candy", 3, "Leg", 8, 83) + "wait 5\n" + f_Treat("0:6 1 2 2 3") + "wait 2\ntap Continue\nwait 4\n";

    /// <summary>
    /// Mission 0 with the Bat: looks[0] shows the story, looks[1] the tasks and chest, looks[2] the
    /// state after the first three treatments, looks[3] the state after the sweets, and looks[4]
    /// the waiting room after Continue.
    /// </summary>
    [Fact]
    public void Visit_StoryTasksChest_TicksEachTask_EndingContinue_BackWithoutThePatient()
    {
        string output = C_HostRun.f_Run(ms_start + "tap wr_Bat\nwait 2\nlook\ntap Continue\nwait 4\nlook\n"
            + f_Treat("0:3@892,234 1 1 2:6@892,234") + "look\n" + f_Treat("3 3 3") + "wait 2\nlook\ntap Continue\nwait 3\nlook\n", C_HostRun.f_NewPrefs(0));
        string[] looks = f_Looks(output);
        Assert.Matches(@"sound \S+: Story_1_0\n", output);
        Assert.Matches(@"StoryFader \S+ scale 1 sprite StoryFader alpha 0\.75\n(.*\n)*of_Bat_Story_0 .* anim animation", looks[0]);
        Assert.Contains("anim of_Bat: 0_Idle_0", output);
        Assert.DoesNotContain("of_Bat_Story", looks[1]);
        Assert.Matches(@"Task_0_Icon .* sprite Cotton\n(.*\n)*Task_1_Icon .* sprite Syringe\n(.*\n)*Task_2_Icon .* sprite Needle\n", looks[1]);
        // The Bat's mission-0 list has three tasks, so no fourth task line may be printed.
        Assert.DoesNotContain("Task_3", looks[1]);
        Assert.Contains("anim ChestCover: 0", output);
        // A chest item sits below full scale and can be touched while it waits in the chest.
        Assert.Matches(@"ChestItem_0 \S+ scale 0\.\d+ tag ChestItem touch", looks[1]);
        // Item 1 is given twice and then item 2, yet only three ticks are expected, so the repeat
        // belongs to one task.
        for (int i = 0; i < 3; i++) Assert.Matches($@"Task_{i}_Check \S+ scale 1 sprite Check", looks[2]);
        Assert.Contains("anim ChestCover: 1", output);
        Assert.DoesNotContain("Task_", looks[3]);
        Assert.DoesNotContain("ChestItem", looks[3]);
        Assert.Contains("Continue ", looks[3]);
        Assert.Contains("anim of_Bat: 0_Bye", output);
        Assert.Contains("wr_Fox ", looks[4]);
        Assert.DoesNotContain("wr_Bat", looks[4]);
    }

    /// <summary>
    /// Mission 1 with the Fox. Two sweets are tapped, and Bone_0 is dropped at 928,306, which is
    /// slot 1's x rather than its own. Then f_XRay with no sweets and offset 180 drops bones 0 to 2
    /// at (802,306), (928,306) and (1054,306), 180 px below their slots at y 486.
    /// </summary>
    [Fact]
    public void XRay_TapsSweets_SnapsBonesOnTheirSlots_TicksTask_ZoomsBack_Treatment()
    {
        string output = C_HostRun.f_Run(ms_start + f_Visit("wr_Fox") + "look\ntap Candy0\ntap Candy1\ndrag Bone_0 928 306\nlook\n"
            + f_XRay("Candy", 0, "Bone", 3, 180) + "look\nwait 1.2\nlook\nwait 3\nlook\n", C_HostRun.f_NewPrefs(1));
        string[] looks = f_Looks(output);
        Assert.Matches(@"sound \S+: XRayShow", output);
        Assert.StartsWith("camera -0.5 -0.28 size 0.3", looks[0]);
        // Five pieces are scattered with a rotation, while three Bone_ lines show the slot
        // sprites, also at scale 0.3.
        Assert.Equal(5, Regex.Matches(looks[0], @"^(Candy\d|Bone_\d) \S+ scale 0\.3 rot \d+ sprite", RegexOptions.Multiline).Count);
        Assert.Equal(3, Regex.Matches(looks[0], @"^Bone_\d \S+ scale 0\.3 sprite Fox_Slot_\d tag Bone touch", RegexOptions.Multiline).Count);
        Assert.DoesNotMatch(@"(?m)^Candy\d ", looks[1]);
        // Each sweet tap plays Magic, and the wrongly placed bone gets a PutDown and stays loose,
        // still rotated and touchable.
        Assert.Matches(@"Magic\n> tap Candy1\n.*Magic\n> drag Bone_0 928 306\n.*PutDown", output);
        Assert.Matches(@"Bone_0 \S+ scale 0\.3 rot \d+ sprite Fox_Bone_0 tag Bone touch", looks[1]);
        // After the drop each bone sits exactly on its slot, without rotation and with no "touch"
        // flag, so the snap moves it up by the 180 px offset.
        for (int j = 0; j < 3; j++) Assert.Matches($@"Bone_{j} {802 + j * 126},486 scale 0\.3 sprite Fox_Bone_{j} tag Bone\n", looks[2]);
        Assert.Matches(@"sound \S+: XRayHide", output);
        Assert.DoesNotContain("Bone_", looks[3]);
        Assert.Contains("anim of_Fox: 1_AfterScanner", output);
        // About 4 s after the last bone the camera is back at full view, the X-ray task is ticked
        // and the chest cover opens.
        Assert.StartsWith("camera 0 0 size 1", looks[4]);
        Assert.Matches(@"Task_0_Icon .* sprite XRay\n(.*\n)*Task_0_Check \S+ scale 1 sprite Check", looks[4]);
        Assert.Contains("anim ChestCover: 0", output);
    }

    /// <summary>
    /// Mission 0 with the patient tapped at 1220 252, who is the Mole according to the skin and
    /// animation lines.
    /// </summary>
    [Fact]
    public void Wardrobe_LockerOpens_GarmentPutOn_WrongDropGoesBack_ContinueEndsTheVisit()
    {
        string output = C_HostRun.f_Run(ms_start + f_Visit("1220 252") + f_Treat("0 1 2 3:4")
            + "wait 2\nlook\ndrag Cloth_1 700 600\ndrag Cloth_2 1054 324\nwait 1\nlook\ntap Continue\nwait 3\nlook\n", C_HostRun.f_NewPrefs(0));
        string[] looks = f_Looks(output);
        Assert.Matches(@"sound \S+: OpenLocker\nanim Locker: 0\n", output);
        // After the treatments the camera pans to -0.75 for the wardrobe, the chest items are gone
        // and three caps can be touched.
        Assert.StartsWith("camera -0.75 0 size 1", looks[0]);
        for (int i = 0; i < 3; i++) Assert.Matches($@"Cloth_{i} \S+ scale 1 sprite Caps_{i} tag Cloth touch", looks[0]);
        Assert.DoesNotContain("ChestItem", looks[0]);
        // Cloth_1 dropped at 700,600 is picked up and put back down, and Cloth_2 dropped on
        // 1054,324 is worn. The skin line reads Cap_2 although the sprite was Caps_2.
        Assert.Matches(@"> drag Cloth_1 700 600\n.*PickUp\n.*PutDown\n> drag Cloth_2 1054 324\n.*PickUp\n.*WearCloth\nskin of_Mole: Cap_2\nanim of_Mole: 0_TryOn\n", output);
        Assert.Contains("Continue ", looks[1]);
        Assert.Contains("Cloth_0 226,540 scale 1 sprite Caps_0 tag Cloth touch", looks[1]);
        // The two unworn caps keep their places 180 px apart, and Cloth_1 is at 226,360 again
        // after its drop at 700,600.
        Assert.Contains("Cloth_1 226,360 scale 1 sprite Caps_1 tag Cloth touch", looks[1]);
        Assert.DoesNotContain("Cloth_2", looks[1]);
        Assert.Contains("anim of_Mole: 0_Bye", output);
        Assert.Contains("wr_Fox ", looks[2]);
        Assert.DoesNotContain("wr_Mole", looks[2]);
    }

    [Fact]
    public void Bye_AfterTheSeventhPatient_EveryoneEnds_HappyAll_MenuAfterTheTimer()
    {
        // After the seventh visit, looks[0] is taken 1 s later with every farewell patient in its
        // End animation, and looks[1] is taken 8 s after that.
        string output = C_HostRun.f_Run(ms_sevenVisits + "wait 1\nlook\nwait 8\nlook\n", C_HostRun.f_NewPrefs(0));
        string[] looks = f_Looks(output);
        Assert.Matches(@"sound \S+: Bye\n", output);
        foreach (string p in new[] { "Fox", "Bat", "Hedgehog", "Mole", "Owl", "Rabbit", "Spider" })
        {
            Assert.Contains($"skin by_{p}: Empty", output);
            Assert.Matches($@"by_{p} \S+ scale 1 anim End", looks[0]);
        }
        Assert.Matches(@"sound \S+: HappyAll", output);
        // One MainMenu sound comes from the start of the game and the other from the timer's
        // return to the menu.
        Assert.Equal(2, Regex.Matches(output, @"sound \S+: MainMenu").Count);
        Assert.Contains("Play ", looks[1]);
        Assert.DoesNotContain("by_", looks[1]);
    }

    [Fact]
    public void Bye_Back_ReturnsToTheMenuAtOnce_AndTheTimerDoesNotChangeSceneAgain()
    {
        string output = C_HostRun.f_Run(ms_sevenVisits + "wait 1\ntap Back\nwait 2\nlook\nwait 8\n", C_HostRun.f_NewPrefs(0));
        // The lazy repeat makes MainMenu the first line printed after "> wait 2", so the menu is
        // reached right after Back. A total of two MainMenu sounds over the following 8 s shows
        // the timer does not return a second time.
        Assert.Matches(@"> tap Back\n.*ButtonBack\n(.*\n)*?> wait 2\nsound \S+: MainMenu\n", output);
        Assert.Contains("Play ", f_Looks(output)[0]);
        Assert.Equal(2, Regex.Matches(output, @"sound \S+: MainMenu").Count);
    }
}
