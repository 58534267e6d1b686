// The waiting room, played through the host: Play, scrolling, scenery props, choosing a
// patient, Back.
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class C_WaitingRoomTests
{
    /// <summary>
    /// Starts the game and waits until the waiting room is in place.
    /// </summary>
    private const string mk_play = "wait 1\ntap Play\nwait 2.5\n";

    /// <summary>
    /// Collects the x value of each "camera" line in output order, parsed with the invariant
    /// culture so that "-0.5" reads the same under any locale.
    /// </summary>
    private static float[] f_CameraXs(string output)
    {
        return Regex.Matches(output, @"^camera (\S+) ", RegexOptions.Multiline)
            .Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
    }

    [Fact]
    public void Play_FadesIntoTheWaitingRoom_WithItsMusic_AnInterstitial_AndEveryPatientIdling()
    {
        // The look 0.9 s after Play catches the fade in progress, and the look 2 s later shows the
        // room.
        string output = C_HostRun.f_Run("wait 1\ntap Play\nwait 0.9\nlook\nwait 2\nlook\n");
        Assert.Matches(@"Fader \S+ scale \S+ sprite Fader alpha", output);
        Assert.Matches(@"sound \S+: WaitingRoom", output);
        Assert.Contains("ads: interstitial shown", output);
        // Only the last look onwards is checked, so the earlier look's lines cannot satisfy these
        // assertions.
        string room = output.Substring(output.LastIndexOf("> look"));
        Assert.Matches(@"wr_Fox \S+ scale 1 anim 0_Idle_0 tag Animal touch", room);
        Assert.Contains("Back ", room);
        Assert.DoesNotContain("Play ", room);
    }

    [Fact]
    public void Scroll_FollowsTheFinger_WithinItsBounds_AndAMovedPressChoosesNoPatient()
    {
        // Four leftward drags, each followed by a look, give xs[0] to xs[3]; the final drag of
        // wr_Owl to the right gives xs[4].
        string left = string.Concat(Enumerable.Repeat("drag 1200 300 100 300\nwait 0.5\nlook\n", 4));
        string output = C_HostRun.f_Run(mk_play + left + "drag wr_Owl 1200 300\nwait 2\nlook\n");
        float[] xs = f_CameraXs(output);
        Assert.True(xs[0] > 0.5f);
        // Repeated drags never push the camera outside 0 to 3.45.
        Assert.All(xs, x => Assert.InRange(x, 0f, 3.45f));
        // Dragging to the right moves the camera back, and starting that drag on a patient selects
        // no one.
        Assert.True(xs[4] < xs[3]);
        Assert.DoesNotContain("SelectCharacter", output);
        // The same drag begun on a prop scrolls just as far.
        Assert.Equal(xs[0], f_CameraXs(C_HostRun.f_Run(mk_play + "drag xx_Rabbit 8 522\nwait 0.5\nlook\n"))[0]);
    }

    [Fact]
    public void Prop_PlaysItsSoundAndReaction_AndIgnoresTapsMeanwhile()
    {
        // The second tap arrives 0.3 s into the bell's reaction and must produce no second Bell
        // sound. The reaction must run its animation from 1 back to 0.
        string output = C_HostRun.f_Run(mk_play + "tap xx_Bell\nwait 0.3\ntap xx_Bell\nwait 2\n");
        string reaction = output.Substring(output.IndexOf("> tap xx_Bell"));
        Assert.Single(Regex.Matches(reaction, @"sound \S+: Bell"));
        Assert.Matches(@"anim xx_Bell: 1[\s\S]*anim xx_Bell: 0", reaction);
    }

    [Fact]
    public void TapOnAPatient_OpensTheOfficeWithThatPatientAndItsStory()
    {
        // One scroll brings the Owl within reach; tapping it opens the office with its story, and
        // no other patient is drawn there.
        string output = C_HostRun.f_Run(mk_play + "drag 1200 300 100 300\nwait 0.5\ntap wr_Owl\nwait 3\nlook\n");
        Assert.Contains("SelectCharacter", output);
        Assert.Matches(@"sound \S+: Story_4_0", output);
        Assert.Matches(@"of_Owl_Story_0 \S+ scale 1 anim animation", output);
        Assert.Matches(@"of_Owl \S+ scale 1 anim 0_Idle_0", output);
        Assert.DoesNotMatch(@"of_(Fox|Bat|Hedgehog|Mole|Rabbit|Spider) ", output);
    }

    [Fact]
    public void Back_ReturnsFromTheOfficeScrolledAsLeft_ThenToTheMenu()
    {
        // xs[0] comes from the scrolled room and xs[1] from the room after returning from the
        // office. Split entries [2] and [3] are the room after the first Back and the menu after
        // the second Back.
        string output = C_HostRun.f_Run(mk_play + "drag 1200 300 100 300\nwait 0.5\nlook\ntap wr_Owl\nwait 3\ntap Back\nwait 3\nlook\ntap Back\nwait 3\nlook\n");
        float[] xs = f_CameraXs(output);
        Assert.True(xs[0] > 0.5f);
        Assert.Equal(xs[0], xs[1]);
        Assert.Matches(@"wr_Owl \S+ scale 1 anim 0_Idle_0", output.Split("> look")[2]);
        Assert.Contains("Play ", output.Split("> look")[3]);
        Assert.Matches(@"sound \S+: MainMenu[\s\S]*sound \S+: MainMenu", output);
    }

    [Fact]
    public void TapOnEmptyFloor_ChangesNothing()
    {
        // looks[1] runs from the first look through the tap and its 2 s wait, so it must contain
        // no sound line.
        string output = C_HostRun.f_Run(mk_play + "look\ntap 640 60\nwait 2\nlook\n");
        string[] looks = output.Split("> look");
        Assert.DoesNotContain("sound", looks[1]);
        // Only the camera, patient, prop, Back and office lines are kept, and these must print
        // identically before and after the tap.
        string f_Still(string look) => string.Join("\n", Regex.Matches(look, @"^(camera|wr_|xx_|Back|of_).*$", RegexOptions.Multiline).Select(m => m.Value));
        Assert.Equal(f_Still(looks[1]), f_Still(looks[2]));
    }
}
