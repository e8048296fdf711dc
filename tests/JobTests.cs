using UnityEngine;
using UnityEngine.AI;
using Xunit;

// One class: the tests share static state, so they run one at a time, each on a fresh level.
public class JobTests
{
    readonly Level level = new Level();

    string Expect(string line, params string[] parts)
    {
        var output = level.Type(line);
        foreach (var part in parts) Assert.Contains(part, output);
        return output;
    }

    [Fact]
    public void StartCachesInterstitialAndUpdateSetsMusicVolume()
    {
        Expect("0.3", "Chartboost.cacheInterstitial Default", " volume=0.3 ");
        Assert.Equal(0.3f, MenuHandler.volumeValue);
    }

    [Fact]
    public void PauseAndResume()
    {
        Expect("Pause", "HZInterstitialAd", "timeScale=0 ", "shown=PauseMenu,Objective ");
        Expect("Resume", "timeScale=1 ", "shown=Objective ");
    }

    [Theory, InlineData("Main Menu", "True"), InlineData("Restart", "False")]
    public void MainMenuAndRestartShowLoadingButOnlyMainMenuSetsActivemainmenu(string label, string activemainmenu)
    {
        level.Type("Pause");
        Expect(label, "HZIncentivizedAd", $"timeScale=1 level=1 activemainmenu={activemainmenu} shown=PauseMenu,Loading,");
    }

    [Fact]
    public void NextRaisesTheLevelBelowTenAndLoadsMenuAtTen()
    {
        MenuHandler.levelIndex = 9;
        level.Type("Pause");
        Assert.EndsWith("scene=", Expect("Next", "HZIncentivizedAd", "timeScale=1 level=10 ", "Loading"));
        Assert.EndsWith("scene=Menu", Expect("Next", "HZIncentivizedAd", "level=10 "));
    }

    [Fact]
    public void StoreButtonsOpenTheirOwnPages()
    {
        Expect("Ape", "id=APE_GAME_APP_ID");
        Expect("Panther", "id=PANTHER_GAME_APP_ID");
        Expect("Flash2", "id=SPEED_HERO_GAME_APP_ID");
    }

    [Fact]
    public void ObjectiveAndControlGuideScreens()
    {
        level.Type("Pause");
        Expect("Objective Next", "timeScale=1 level=1 activemainmenu=False shown=PauseMenu ");
        Expect("ControlGuide", "HZInterstitialAd", "timeScale=0 ", "shown=PauseMenu,ControlGuide ");
        Expect("HideControlGuide", "HZInterstitialAd", "timeScale=1 ", "shown=PauseMenu ");
    }

    [Fact]
    public void UnknownLabelChangesNothing()
    {
        level.Type("");
        Assert.Equal(level.State(), level.Type("pause"));
    }

    [Fact]
    public void OfficerWaitsForStartFighting() => Expect("wait 5", "health=1.0000 officer=(0, 0, 20)  particles=0 ");

    [Fact]
    public void StartFightingChasesAndAimsAtThePlayerButDoesNotFireOutOfRange()
    {
        level.Type("wait 2");
        Expect("fight", "RunCalled", " Run ");
        Expect("wait 1", "health=1.0000 officer=(0, 0, 16.44) Run particles=0 ");
        // The officer and its muzzle face the player, who stands at the origin.
        foreach (var aimer in new[] { level.officer.transform, level.officer.Pistol.transform.GetChild(0) })
            Assert.Equal(0, Vector3.Distance((aimer.position * -1).normalized, aimer.forward), 0.01f);
    }

    [Fact]
    public void InRangeItFiresAfterTheFireRateButNothingDrainsWhilePaused()
    {
        level.officer.GetComponent<NavMeshAgent>().stoppingDistance = 25;
        Expect("fight", "health=1.0000 officer=(0, 0, 20) Fire particles=0 ");
        Expect("wait 1.5", "PlayerHitted", "health=0.9897 ");
        var first = level.particles[0];
        Assert.Equal(new Vector3(0, 1, 0), first.transform.position);
        level.Type("Pause");
        Expect("wait 5", "health=0.9897 ");
        level.Type("Resume");
        level.Type("wait 3");
        Assert.DoesNotContain(first, PlayerLoop.objects);
        // A wall in the line of fire takes the shots: the health drains the same, with no particles.
        var wall = new GameObject("Wall");
        wall.transform.position = new Vector3(0, 0.75f, 10);
        wall.AddComponent<Collider>();
        Assert.DoesNotContain("PlayerHitted", Expect("wait 3", "health=0.8693 ", "particles=0 "));
    }
}
