// The Rabbit's two treatments, played through the host. The rabbit's collider
// spans x 604..964, y 54..594 px; a carried item sits 54 px above the finger (the mixture 108 px
// left of it), so 676 270 holds it on the paw and 964 459 at the mouth.
using System.Text.RegularExpressions;
using Xunit;

public class C_RabbitTests
{
    private const string mc_Office = "wait 1\ntap Play\nwait 3\ndrag 1200 300 100 300\nwait 0.5\ndrag 1200 300 100 300\nwait 0.5\ntap wr_Rabbit\nwait 3\ntap Continue\nwait 4\n";

    private static void f_AllTicked(string look)
    {
        Assert.Equal(3, Regex.Matches(look, @"^Task_\d_Check \S+ scale 1 ", RegexOptions.Multiline).Count);
    }

    private static void f_InOrder(string output, params string[] lines)
    {
        int at = 0;
        foreach (string line in lines)
        {
            at = output.IndexOf(line, at);
            Assert.True(at >= 0, line);
        }
    }

    [Fact]
    public void Mission0_CottonSalvePatch_CarrotInThreeBites_ThenMittens()
    {
        string output = C_HostRun.f_Run(mc_Office +
            "down ChestItem_0\nmove 676 270\nwait 3\nup 676 270\nwait 2\n" +
            "down ChestItem_1\nmove 676 270\nwait 3\nup 676 270\nwait 2\n" +
            "drag ChestItem_2 784 270\nwait 4\nlook\n" +
            "drag ChestItem_3 784 270\nwait 2\ndrag ChestItem_3 784 270\nwait 2\ndrag ChestItem_3 784 270\nwait 4\nlook\n" +
            "drag Cloth_1 of_Rabbit\nwait 3\nlook\n", C_HostRun.f_NewPrefs(0));
        string[] looks = output.Split("> look");
        f_InOrder(output, "anim of_Rabbit: 0_Cotton_2", "anim of_Rabbit: 0_Salve_1", ": Patch\n", "anim of_Rabbit: 0_Patch_1",
            "anim of_Rabbit: 0_Eat_0", "anim of_Rabbit: 0_Eat_1", "anim of_Rabbit: 0_Eat_2", "OpenLocker", "skin of_Rabbit: Mittens_1");
        f_AllTicked(looks[1]);
        Assert.Matches(@"Cloth_0 \S+ scale 1 sprite Mittens_0", looks[2]);
        Assert.Contains("Continue ", looks[3]);
    }

    [Fact]
    public void Mission1_XRayMixtureWater_IceCreamRefused_CarrotEndsTheVisit()
    {
        string output = C_HostRun.f_Run(mc_Office + "key A\nwait 4\nlook\n" +
            "down ChestItem_0\nmove 964 459\nwait 4\nup 964 459\nwait 2\n" +
            "drag ChestItem_1 784 270\nwait 3\n" +
            "drag ChestItem_3 784 270\nwait 3\nlook\n" +
            "drag ChestItem_2 784 270\nwait 2\ndrag ChestItem_2 784 270\nwait 2\ndrag ChestItem_2 784 270\nwait 4\nlook\n", C_HostRun.f_NewPrefs(1));
        string[] looks = output.Split("> look");
        // Key A skips the x-ray at once: it hides, its task is ticked, the sweets are gone and the chest opens.
        Assert.Matches(@"anim of_Rabbit: 1_XRay_0\n(.*\n)*> key A\n.*XRayHide\nanim of_Rabbit: 1_XRay_2\n", output);
        Assert.StartsWith("\ncamera 0 0 size 1", looks[1]);
        Assert.Matches(@"Task_0_Check \S+ scale 1 sprite Check", looks[1]);
        Assert.DoesNotContain("IceCream0", looks[1]);
        Assert.Contains("anim ChestCover: 0", looks[0].Substring(looks[0].IndexOf("> key A")));
        f_InOrder(output, "anim of_Rabbit: 1_XRay_2", "anim ChestItem_0_Mixture: 2", "anim of_Rabbit: 1_Mixture_4", "anim of_Rabbit: 1_Drink",
            "anim of_Rabbit: 1_Refusal", "anim of_Rabbit: 1_Eat_0", "anim of_Rabbit: 1_Eat_1", "anim of_Rabbit: 1_Eat_2");
        f_AllTicked(looks[2]);
        // The refused ice cream is back in the chest, no bite was counted and the visit goes on.
        Assert.Matches(@"ChestItem_3_Sprite \S+ scale 1 sprite IceCream_0", looks[2]);
        Assert.Contains("sprite Carrot_0\n", looks[2]);
        Assert.DoesNotContain("Continue ", looks[2]);
        Assert.Contains("Continue ", looks[3]);
    }
}
