/*
 * Types each case's lines into a fresh Level and checks for given pieces in the returned text,
 * which joins what was printed during the line with the State summary. Only the last line's output
 * is kept, so every expected piece must come from that final line.
 */
using UnityEngine;
using Xunit;

// One class, so one test at a time (the state is static), each on a fresh level.
public class JobTests
{
    readonly Level level = new Level();

    /// <summary>
    /// At the agent's default speed of 3.5, the two units to z=10 take about 0.57 seconds, so after
    /// "fight" and "wait 0.8" the officer has already stopped.
    /// </summary>
    [Theory]
    [InlineData("0.3", "Chartboost.cacheInterstitial Default", " volume=0.3 ")]
    [InlineData("Pause", "HZInterstitialAd", "timeScale=0 ", "shown=PauseMenu,Objective ")]
    [InlineData("Pause\nResume", "timeScale=1 ", "shown=Objective ")]
    [InlineData("Pause\nMain Menu", "HZIncentivizedAd", "timeScale=1 ", "activemainmenu=True shown=PauseMenu,Loading,Objective ")]
    [InlineData("Pause\nRestart", "HZIncentivizedAd", "timeScale=1 ", "activemainmenu=False shown=PauseMenu,Loading,Objective ")]
    [InlineData("Pause\nNext", "HZIncentivizedAd", "timeScale=1 level=2 ", "shown=PauseMenu,Loading,Objective scene= ")]
    [InlineData("Next\nNext\nNext\nNext\nNext\nNext\nNext\nNext\nNext\nNext", "HZIncentivizedAd", "LoadScene Menu", "level=10 ")]
    [InlineData("Ape", "id=APE_GAME_APP_ID")]
    [InlineData("Panther", "id=PANTHER_GAME_APP_ID")]
    [InlineData("Flash2", "id=SPEED_HERO_GAME_APP_ID")]
    [InlineData("Pause\nObjective Next", "timeScale=1 ", "shown=PauseMenu ")]
    [InlineData("ControlGuide", "HZInterstitialAd", "timeScale=0 ", "shown=Objective,ControlGuide ")]
    [InlineData("ControlGuide\nHideControlGuide", "HZInterstitialAd", "timeScale=1 ", "shown=Objective ")]
    [InlineData("wait 5", "health=1.0000 officer=(0, 0, 12)  particles=0")]
    [InlineData("wait 2\nfight", "RunCalled", "health=1.0000 officer=(0, 0, 12) Run particles=0")]
    [InlineData("fight\nwait 0.8", "health=0.9997 officer=(0, 0, 10) Fire particles=1")]
    [InlineData("fight\nwait 4", "PlayerHitted", "health=0.9987 officer=(0, 0, 10) Fire ")]
    [InlineData("fight\nwait 4\nPause\nwait 5", "health=0.9987 ", "particles=3")]
    [InlineData("fight\nwait 10", "particles=3")]
    public void TypedLinesDoTheirJobs(string lines, params string[] parts)
    {
        var output = "";
        foreach (var line in lines.Split('\n')) output = level.Type(line);
        foreach (var part in parts) Assert.Contains(part, output);
    }

    [Fact]
    public void UnknownLabelChangesNothing()
    {
        level.Type("1");
        // The first Type runs the first frame, with every Start call, so the compared line shows
        // that an unknown lowercase label prints nothing and changes nothing.
        Assert.Equal(level.State(), level.Type("pause"));
    }

    [Fact]
    public void OfficerAimsAtThePlayerAndHitParticlesRiseAboveThemButAWallTakesTheShots()
    {
        level.Type("fight");
        level.Type("wait 4");
        // The player is at the origin; the newest object is a hit particle.
        var muzzle = level.officer.Pistol.transform.GetChild(0);
        // At z=10 the muzzle sits at (0, 1.5, 10), so it must point along (0, -1.5, -10) while the
        // officer faces straight down -z.
        Assert.Equal((new Vector3(0, 0, -1), (muzzle.position * -1).normalized), (level.officer.transform.forward, muzzle.forward));
        Assert.Equal(new Vector3(0, 1, 0), PlayerLoop.objects[^1].transform.position);
        // The wall's centre lies on the muzzle's line to the origin, about 5.06 units out against
        // about 10.11 for the player, so the nearest-hit raycast picks the wall and health holds.
        new GameObject("Wall") { transform = { position = new Vector3(0, 0.75f, 5) } }.AddComponent<Collider>();
        Assert.Matches("^timeScale=.* health=0.9987 ", level.Type("wait 1"));
    }
}
