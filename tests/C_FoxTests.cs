// The Fox's two treatments, played through the host from the waiting room to the end of the visit.
using System.Text.RegularExpressions;
using Xunit;

public class C_FoxTests
{
    const string mk_Office = "wait 1\ntap Play\nwait 2\ntap wr_Fox\nwait 3\ntap Continue\nwait 4\n";
    const string mk_Mixture = "928 511"; // the item is drawn 0.3 left of the finger: the fox's mouth (f_CheckBounds 0.5-0.7 x, 0.8-0.9 y)

    // Takes a chest item past the chest, holds it on the fox (the point 0.15 above the finger) and lets go.
    static string f_Hold(string item, string at = "784 300", float seconds = 2.5f) =>
        $"down {item}\nmove 500 400\nmove {at}\nwait {seconds}\nup {at}\nwait 2\n";

    static string f_After(string output, string command) => output.Substring(output.IndexOf(command));

    [Fact]
    public void Mission0_NapkinsThermometerMixtureNasalDrops_TicksEveryTask_OpensTheHatWardrobe()
    {
        string output = C_HostRun.f_Run(mk_Office
            + "drag ChestItem_0 500 600\nwait 1\nlook\n"
            + f_Hold("ChestItem_0") + f_Hold("ChestItem_0") + f_Hold("ChestItem_1")
            + f_Hold("ChestItem_2", mk_Mixture, 3.5f) + f_Hold("ChestItem_3")
            + "tap of_Fox\nwait 2\ntap of_Fox\nwait 2.6\nlook\nwait 3\nlook\n", C_HostRun.f_NewPrefs(0));

        // Napkins dropped off the patient: back to the chest, still the item to use, nothing ticked.
        string mistake = output.Substring(0, output.IndexOf("> down ChestItem_0"));
        Assert.DoesNotContain("0_Napkins", mistake);
        Assert.Matches(@"ChestItem_0 \S+ scale 0\.\d+ tag ChestItem", mistake);
        Assert.Matches(@"Task_0_Check \S+ scale 0 ", mistake);
        Assert.Contains("of_Fox 784,324 scale 1 anim 0_Idle_0 ", mistake);

        Assert.Equal(2, Regex.Matches(output, "anim of_Fox: 0_Napkins").Count);
        Assert.Contains("anim of_Fox: 0_Thermometer", output);
        Assert.Matches(@"anim of_Fox: Mixture_4\n(.*\n)*anim of_Fox: 0_Idle_3", output);
        Assert.Equal(2, Regex.Matches(output, "sound .*: NasalDrops\nanim of_Fox: 0_NasalDrops_2").Count);
        string end = f_After(output, "> wait 2.6");
        for (int i = 0; i < 4; i++)
            Assert.Matches($@"Task_{i}_Check \S+ scale 1 ", end);
        Assert.Contains("anim Locker: 0", end);
        Assert.Matches(@"Cloth_0 \S+ scale 1 sprite KnittedHats_0 tag Cloth touch", end);
    }

    [Fact]
    public void Mission1_MixtureWaterThenApple_TicksEveryTask_RefusesCandy_ShowsContinue()
    {
        string output = C_HostRun.f_Run(mk_Office + "key A\nwait 4\n"
            + $"down ChestItem_0\nmove 500 400\nmove {mk_Mixture}\nwait 1\nmove 500 400\nwait 3\nmove {mk_Mixture}\nwait 0.5\nlook\n"
            + $"wait 3.5\nup {mk_Mixture}\nwait 2\n" + f_Hold("ChestItem_1") + "look\n"
            + f_Hold("ChestItem_2") + "look\n"
            + f_Hold("ChestItem_3") + "look\n" + f_Hold("ChestItem_3") + "look\n" + f_Hold("ChestItem_3") + "look\n",
            C_HostRun.f_NewPrefs(1));

        Assert.Contains("anim of_Fox: 1_AfterScanner", output);
        Assert.Matches(@"anim of_Fox: Mixture_4\n(.*\n)*anim of_Fox: 1_Idle_2", output);
        Assert.Matches(@"anim of_Fox: 1_Hands_0\n(.*\n)*anim of_Fox: 1_Hands_1\nanim of_Fox: 1_Drink", output);
        string[] looks = Regex.Split(output, "> look");
        // The drips faded out while the spoon was away, and fade in again on its return.
        Assert.Contains("ChestItem_0_MixtureDrop 820,511 scale 0.8 sprite MixtureDrop alpha 0.5", looks[1]);
        for (int i = 0; i < 3; i++)
            Assert.Matches($@"Task_{i}_Check \S+ scale 1 ", looks[2]);

        // Candy is refused: the apple still pulses and stays whole.
        Assert.Contains("anim of_Fox: 1_Refusal", looks[2]);
        Assert.Matches(@"ChestItem_3_Sprite \S+ scale 0\.\d+ sprite Apple_0", looks[3]);

        Assert.Equal(3, Regex.Matches(output, @"anim of_Fox: 1_Eat_\d").Count);
        Assert.Contains("sprite Apple_1", looks[4]);
        Assert.Contains("sprite Apple_2", looks[5]);
        Assert.DoesNotContain("ChestItem_3", looks[6]);
        Assert.Matches(@"Continue \S+ scale 1 sprite Continue tag Button touch", looks[6]);
    }
}
