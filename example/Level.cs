// The host's part: builds the level as the Unity editor wires it, and plays typed lines (see README.md).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level
{
    public readonly InGameMenuHandler menu;
    public readonly policeStationOfficers officer;
    readonly AudioSource light;
    readonly Image healthBar;

    public Level()
    {
        // The engine stub keeps objects, clock and menu flags in static fields, so each new Level
        // clears and resets them; otherwise a second level would also step the first one's objects
        // and inherit its time.
        PlayerLoop.objects.Clear();
        Time.time = 0;
        Time.timeScale = 1;
        MenuHandler.levelIndex = 1;
        InGameMenuHandler.activemainmenu = false;
        SceneManager.loadedScene = null;
        menu = Add<InGameMenuHandler>("Canvas");
        menu.pauseMenu = new GameObject("PauseMenu");
        menu.loading = new GameObject("Loading");
        menu.objectivescreen = new GameObject("Objective");
        menu.controlguide = new GameObject("ControlGuide");
        menu.music = new GameObject("Music");
        menu.music.AddComponent<Slider>().value = 1;
        light = Add<AudioSource>("Light", "directionallight");
        Add<Collider>("Player", "Player");
        Add<HealthStaminaHandler>("Health", "HealthHandler").HealthBar = healthBar = Add<Image>("HealthBar");
        // The agent stops 10 units short of its target, so moving from z=12 toward a target at the
        // origin, where the Player sits, it halts at z=10, the position the tests expect.
        var police = new GameObject("Officer") { transform = { position = new Vector3(0, 0, 12) } };
        police.AddComponent<NavMeshAgent>().stoppingDistance = 10;
        police.AddComponent<Animator>();
        officer = police.AddComponent<policeStationOfficers>();
        officer.Pistol = new GameObject("Pistol") { transform = { parent = officer.transform } };
        // Position is set after the parent, so the stored offset is (0, 1.5, 0) from the pistol
        // and the muzzle moves along with the officer.
        new GameObject("Muzzle") { transform = { parent = officer.Pistol.transform, position = new Vector3(0, 1.5f, 12) } };
        officer.HitParticles = new GameObject("HitParticles");
        // Inactive objects get no Start or Update and are left out of State's shown list; the
        // Objective screen stays shown.
        foreach (var hidden in new[] { menu.pauseMenu, menu.loading, menu.controlguide, officer.HitParticles }) hidden.SetActive(false);
    }

    static T Add<T>(string name, string tag = null) where T : Component, new() => new GameObject(name) { tag = tag }.AddComponent<T>();

    /// <summary>
    /// Console output is captured while the line runs, so prints from the game and the ad stubs
    /// come back ahead of the state line. "fight" and numbers are matched before "wait " and button
    /// labels, so a numeric label never reaches OnButton. "wait 2" steps 119 frames in its loop
    /// plus the closing step, 120 frames or two game seconds at timeScale 1.
    /// </summary>
    public string Type(string line)
    {
        var console = Console.Out;
        var printed = new System.IO.StringWriter();
        Console.SetOut(printed);
        if (line == "fight") officer.StartFighting();
        else if (float.TryParse(line, out var value)) menu.music.GetComponent<Slider>().value = value;
        else if (line.StartsWith("wait ")) for (var frame = 1; frame < 60 * float.Parse(line[5..]); frame++) PlayerLoop.Step();
        else menu.OnButton(line);
        PlayerLoop.Step();
        Console.SetOut(console);
        return printed + State();
    }

    /// <summary>
    /// The particle count covers Instantiate clones still in the loop's list, which loses each
    /// clone once its Destroy time has passed.
    /// </summary>
    public string State() => $"timeScale={Time.timeScale} level={MenuHandler.levelIndex} activemainmenu={InGameMenuHandler.activemainmenu} shown=" +
        string.Join(",", new[] { menu.pauseMenu, menu.loading, menu.objectivescreen, menu.controlguide }.Where(o => o.activeSelf).Select(o => o.name)) +
        $" scene={SceneManager.loadedScene} volume={light.volume} health={healthBar.fillAmount:0.0000} officer={officer.transform.position} {officer.GetComponent<Animator>().state}" +
        $" particles={PlayerLoop.objects.Count(o => o.name == "HitParticles(Clone)")}";
}
