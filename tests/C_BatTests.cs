// The Bat's two treatments, played through the host.
using System.Text.RegularExpressions;
using Xunit;

public class C_BatTests
{
    private const string Office = "wait 1\ntap Play\nwait 2\ntap wr_Bat\nwait 3\ntap Continue\nwait 6\n";

    /// <summary>
    /// Drags a chest item onto the patient's point X Y and holds it there for S seconds.
    /// </summary>
    private static string f_Use(int item, string point, float seconds)
    {
        return $"down ChestItem_{item}\nmove 500 300\nmove {point}\nwait {seconds}\nup {point}\nwait 2\n";
    }

    private static string f_Look(string output, int look)
    {
        return output.Split("> look")[look].Split("\n> ")[0];
    }

    [Fact]
    public void Mission0_CottonSyringeNeedleApple_TicksEveryTask_AndShowsContinue()
    {
        // 900 250: the cotton's and the needle's bounds (right of 0.65, 0.25..0.6 of the collider).
        string output = C_HostRun.f_Run(Office
            + "down ChestItem_0\nmove 500 300\nmove 900 250\nwait 1.5\nmove 400 500\nup 400 500\nwait 1\n"
            + "down ChestItem_1\nup ChestItem_1\nlook\n"
            + f_Use(0, "900 250", 2) + f_Use(1, "800 300", 2.5f) + f_Use(1, "800 300", 2.5f)
            + f_Use(2, "900 250", 6) + "look\n"
            + f_Use(3, "800 300", 2.5f) + f_Use(3, "800 300", 2.5f) + f_Use(3, "800 300", 2.5f) + "wait 2\nlook\n",
            C_HostRun.f_NewPrefs(0));

        // The unfinished cotton dropped off the patient: the syringe is refused, the cotton task open.
        Assert.Matches(@"> down ChestItem_1\n> up", output);
        Assert.Contains("Task_0_Check 478,655 scale 0 ", f_Look(output, 1));
        Assert.Matches(@"(?s)0_Cotton_2.*0_Syringe_0.*0_Syringe_1.*0_Needle_0.*0_Needle_1.*0_Needle_2.*0_Needle_3.*0_Needle_4.*0_Eat_0.*0_Eat_1.*0_Eat_2", output);
        Assert.Equal(3, Regex.Matches(f_Look(output, 2), @"Task_\d_Check \S+ scale 1 ").Count);
        Assert.Contains("Continue ", f_Look(output, 3));
    }

    [Fact]
    public void Mission1_NapkinsThermometerMixtureDrops_TicksEveryTask_AndOpensTheWardrobe()
    {
        // 890 510: the mixture is tested 0.3 left of the finger, in 0.4..0.6 x 0.8..0.9 of the collider.
        string output = C_HostRun.f_Run(Office
            + f_Use(0, "800 300", 2.5f) + f_Use(0, "800 300", 2.5f) + f_Use(1, "800 300", 2.5f)
            + f_Use(2, "890 510", 1.5f) + "look\n" + f_Use(2, "890 510", 2.5f) + f_Use(3, "800 300", 2.5f)
            + "tap of_Bat\nwait 2\ntap of_Bat\nwait 1.95\nlook\nwait 4\nlook\n",
            C_HostRun.f_NewPrefs(1));

        // The mixture dropped on the patient too early: the patient stops drinking, the task stays open.
        Assert.Matches(@"> up 890 510\nanim of_Bat: 1_Mixture_1\n", output);
        Assert.Contains("Task_2_Check 694,655 scale 0 ", f_Look(output, 1));
        Assert.Matches(@"(?s)1_Napkins.*1_Napkins.*1_Thermometer.*1_Mixture_4.*1_NasalDrops_0.*NasalDrops\n.*1_NasalDrops_2.*NasalDrops\n.*1_NasalDrops_3", output);
        Assert.Equal(4, Regex.Matches(f_Look(output, 2), @"Task_\d_Check \S+ scale 1").Count);
        Assert.Contains("Locker 226,360 scale 1 anim 0", f_Look(output, 3));
        Assert.Matches(@"Cloth_0 \S+ scale 1 sprite Umbrellas_0 tag Cloth touch", f_Look(output, 3));
    }
}
