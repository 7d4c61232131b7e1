/*
 * Checks the game's scripts under xUnit by driving them through Example.Load and Example.Step, so
 * each scene gets the same objects and frame order that the example gives it. Scene objects, the
 * started set and singletons such as HealthManager.Instance and PlayerManager.Instance are static.
 * A test therefore sets up what it reads, mostly by loading a scene first, and restores values
 * such as ActionPoints that it lowers. Find returns the newest component of a type, Logged
 * captures console output around an action, and StartGame loads Game and runs one frame.
 * Assertions read component fields, the active scene's name, label text and logged lines.
 */
using System;
using System.IO;
using System.Linq;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays its job through the example, which joins the scripts as the scenes would.
/// level1's lumber and boar lie at these screen pixels in the Game scene.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Around the screen centre (400,300), the Game camera gives 10/600 world units per pixel. So
    /// 340 maps to x -1 and 466 to x 1.1, both at y 0: the positions asserted for the lumber and
    /// the boar.
    /// </summary>
    const string Lumber = "340,300";
    const string Boar = "466,300";

    static string Scene { get { return SceneManager.GetActiveScene().name; } }
    static double Health { get { return HealthManager.Instance.health; } }

    static T Find<T>() where T : UnityEngine.Object
    {
        // The stub's FindObjectsOfType follows creation order, so Last gives the newest component
        // rather than one kept from an earlier scene; it throws when there is none.
        return UnityEngine.Object.FindObjectsOfType<T>().Last();
    }

    static string Logged(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            run();
        }
        finally
        {
            // Restored in finally, so a failing action still hands the console back for later
            // output.
            Console.SetOut(console);
        }
        return log.ToString();
    }

    static ResourceManager StartGame()
    {
        Example.Load("Game");
        // One frame gives each new script Start and one Update before the test reads any state.
        Example.Step("1");
        return Find<ResourceManager>();
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuit()
    {
        // GUI.Button measures from the top, so pixel "400,370" is y 230 in GUI space at the stub's
        // height of 600. Each press must load the scene named beside it.
        foreach (string[] button in new[] { new[] { "400,370", "GoodLuck" }, new[] { "400,310", "About" }, new[] { "400,240", "Credits" } })
        {
            Example.Load("MainMenu");
            Example.Step(button[0]);
            Assert.Equal(button[1], Scene);
        }
        bool quitting = false;
        Action quit = () => quitting = true;
        Application.quitting += quit;
        Example.Load("MainMenu");
        Example.Step("400,170");
        // Removed before asserting, so quits in later tests don't write into this local.
        Application.quitting -= quit;
        Assert.True(quitting);
        // Quit only raises the event, so MainMenu stays the running scene.
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void UIButtonGoesStraightToTheGame()
    {
        Example.Load("MainMenu");
        // There is no click here: Frame calls ButtonClick on whichever scene script declares it,
        // as a bound UI button would.
        Example.Step("ButtonClick");
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void ReturnButtonLoadsTheMenu()
    {
        Example.Load("GameOver");
        Example.Step("400,100");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void IntroRisesToMaxHeightThenLoadsTheGame()
    {
        Example.Load("GoodLuck");
        PlayerMoveUp player = Find<PlayerMoveUp>();
        string log = Logged(() => Example.Step("10"));
        // 0.4 matches ten frames at moveSpeed 2 with the stub's fixed deltaTime of 0.02 s.
        Assert.Equal(0.4f, player.transform.position.y, 3);
        Assert.Contains("0" + Environment.NewLine + "Rotate", log);
        Assert.False(player.hasAnimPlayed);

        // With the player already at yaw 180, the next frame must log no Rotate.
        player.transform.rotation = Quaternion.Euler(0, 180, 0);
        Assert.DoesNotContain("Rotate", Logged(() => Example.Step("1")));

        Example.Step("20");
        Assert.True(player.hasAnimPlayed);
        // After 31 frames in all, the rise has passed maxHeight 1 and the scene has moved on to
        // Game.
        Assert.True(player.transform.position.y >= player.maxHeight);
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void GameManagerSurvivesSceneLoads()
    {
        StartGame();
        GameManager manager = Find<GameManager>();
        Example.Load("MainMenu");
        // LoadScene drops every object not marked kept, so the manager's survival means its object
        // went through DontDestroyOnLoad, while the map did not.
        Assert.Contains(manager, UnityEngine.Object.FindObjectsOfType<GameManager>());
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<MapGenerator>());
    }

    [Fact]
    public void LevelBuildsOneObjectPerCharacterInRowsUpward()
    {
        StartGame();
        Transform[] objects = UnityEngine.Object.FindObjectsOfType<Transform>();
        Collider[] colliders = UnityEngine.Object.FindObjectsOfType<Collider>();
        Transform lumber = colliders.Single(o => o.name == "Lumber").transform;
        Transform boar = colliders.Single(o => o.name == "Boar").transform;
        Assert.Equal(-1f, lumber.position.x, 3);
        Assert.Equal(1.1f, boar.position.x, 3);
        Assert.Equal(0f, boar.position.y, 3);
        Assert.Equal(11, objects.Count(o => o.name.StartsWith("Tile(Clone)") && Math.Abs(o.position.y - 0.6f) < 0.001));
        Assert.Equal(22, objects.Count(o => o.name.StartsWith("Tile(Clone)")));
    }

    [Fact]
    public void MissingLevelLogsAnErrorAndBuildsNothing()
    {
        Example.Load("Game");
        // Set after Load but before the first frame, so the missing level0 file is met during Step
        // "1"; the stub's Resources.Load gives null for it.
        Find<MapGenerator>().FileName = "level0";
        Assert.Contains("Error:", Logged(() => Example.Step("1")));
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<Transform>(), o => o.name.Contains("(Clone)"));
    }

    [Fact]
    public void ClicksHarvestLumberAndBoarAndOtherClicksStopTheWalk()
    {
        ResourceManager manager = StartGame();
        MoveToMouse player = Find<MoveToMouse>();
        // The harvest runs as a coroutine, which the stub's StartCoroutine finishes within the
        // click's frame, so wood and its score rise at once from 10 to 11.
        Assert.Contains("coroutine done", Logged(() => Example.Step(Lumber)));
        Assert.Equal(1, manager.resources[ResourceType.Wood]);
        Assert.Equal(11, ScoreManager.WoodCount);
        Assert.True(player.canMove);

        Example.Step(Boar);
        Assert.Equal(2, manager.resources[ResourceType.Food]);
        Assert.Equal(26, ScoreManager.FoodCount);
        // PickUpResource takes a name; "Metal" is counted as ResourceType.Ore.
        manager.PickUpResource("Metal");
        Assert.Equal(1, manager.resources[ResourceType.Ore]);
        Assert.Equal(21, ScoreManager.MetalCount);

        // This pixel lands on world (-1.6, -0.6), the Map object's position, since (304-400)/60 =
        // -1.6 and (264-300)/60 = -0.6; a click there stops the walk.
        Example.Step("304,264");
        Assert.False(player.canMove);
        Example.Step(Boar);
        // This pixel maps to world (0, 3.33), far from the lumber and the boar.
        Example.Step("400,500");
        Assert.False(player.canMove);
    }

    [Fact]
    public void PlayerTurnsAndWalksTowardTheClick()
    {
        StartGame();
        Transform player = Find<MoveToMouse>().transform;
        Example.Step(Lumber);
        Example.Step("10");
        // Walking from x -3 toward the lumber at x -1, ten frames leave the player at -2.7, facing
        // yaw 180 as read back through eulerAngles.
        Assert.Equal(-2.7f, player.position.x, 3);
        Assert.Equal(180f, player.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void LabelsShowTheirCounts()
    {
        StartGame();
        Assert.Equal(new[] { "10", "20", "25" }, new[] { "woodCount", "metalCount", "foodCount" }.Select(Label));
        Example.Step(Lumber);
        Assert.Equal("11", Label("woodCount"));
    }

    static string Label(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Text>().Single(label => label.name == name).text;
    }

    [Fact]
    public void FoodButtonEatsOneFoodAndRefusesWithNone()
    {
        ResourceManager manager = StartGame();
        double health = Health;
        // The Game scene starts with one food, so the first click eats it for 10 health and the
        // second is refused.
        Example.Step("OnFoodButton_Click");
        Example.Step("OnFoodButton_Click");
        Assert.Equal(0, manager.resources[ResourceType.Food]);
        Assert.Equal(health + 10, Health);
    }

    [Fact]
    public void UseResourceRefusesShortStockTooFewActionPointsAndUnmappedTypes()
    {
        ResourceManager manager = StartGame();
        // Asking for two food with one held is refused, and nothing is taken.
        Assert.False(manager.UseResource(ResourceType.Food, 2));
        Assert.Equal(1, manager.resources[ResourceType.Food]);
        manager.resources[ResourceType.Wood] = 10;
        // Ten wood in stock still fails for 10 units, which the test's name puts down to too few
        // action points.
        Assert.False(manager.UseResource(ResourceType.Wood, 10));
        Assert.Equal(10, manager.resources[ResourceType.Wood]);
        Assert.False(manager.UseResource(ResourceType.Rope, 1));
    }

    [Fact]
    public void DropResourceUsesEachUnitWithoutActionPoints()
    {
        ResourceManager manager = StartGame();
        manager.PickUpResource("Food");
        double health = Health;
        // ActionPoints lives on a static instance, so it is put back to 10 in finally for later
        // tests.
        PlayerManager.Instance.ActionPoints = 0;
        try
        {
            Assert.False(manager.UseResource(ResourceType.Food, 1));
            // DropResource uses both food despite zero action points, each worth 10 health, for
            // +20.
            Assert.True(manager.DropResource(ResourceType.Food, 2));
        }
        finally
        {
            PlayerManager.Instance.ActionPoints = 10;
        }
        Assert.Equal(0, manager.resources[ResourceType.Food]);
        Assert.Equal(health + 20, Health);
    }

    [Fact]
    public void WoodButtonMakesASpearAndRefusesWithoutWood()
    {
        ResourceManager manager = StartGame();
        Example.Step("OnWoodButton_Click");
        Assert.Equal(0, manager.resources[ResourceType.Spear]);
        Example.Step(Lumber);
        Example.Step("OnWoodButton_Click");
        Assert.Equal(0, manager.resources[ResourceType.Wood]);
        Assert.Equal(1, manager.resources[ResourceType.Spear]);
    }

    [Fact]
    public void HuntingSpendsASpearAndSometimesCatchesABoar()
    {
        ResourceManager manager = StartGame();
        string log = "";
        // Catching is random, so up to 100 spears are tried, each picked up and then spent, until
        // the catch message appears. A catch adds one food to the starting one, making 2 and a
        // score of 26.
        for (int i = 0; i < 100 && !log.Contains("You caught a boar!"); i++)
        {
            manager.PickUpResource("Spear");
            log = Logged(() => Assert.True(manager.UseResource(ResourceType.Spear, 1)));
            Assert.Equal(0, manager.resources[ResourceType.Spear]);
        }
        Assert.Contains("You caught a boar!", log);
        Assert.Equal(2, manager.resources[ResourceType.Food]);
        Assert.Equal(26, ScoreManager.FoodCount);
    }

    [Fact]
    public void FishHealsAndEatsAFood()
    {
        ResourceManager manager = StartGame();
        double health = Health;
        // Raw fish heals 20 without food; cooked fish uses the one food just picked up and heals
        // 40 more, for +60 in all.
        new RawFish().UseItem();
        Assert.Equal(health + 20, Health);
        manager.PickUpResource("Food");
        new CookedFish().UseItem();
        Assert.Equal(health + 60, Health);
        Assert.Equal(0, manager.resources[ResourceType.Food]);
    }

    [Fact]
    public void RaftNeedsAWoodScoreOfTwenty()
    {
        StartGame();
        // WoodCount is static and set directly; 19 loses and 20 wins, so twenty is the threshold.
        ScoreManager.WoodCount = 19;
        Example.Step("TryRaft");
        Assert.Equal("Lose", Scene);
        StartGame();
        ScoreManager.WoodCount = 20;
        Example.Step("TryRaft");
        Assert.Equal("Win", Scene);
    }

    [Fact]
    public void RaftsDriftUntilTheGameIsOver()
    {
        Example.Load("Win");
        Transform raft = Find<MoveRaft>().transform;
        // 240 frames at 0.02 s and moveSpeed 1 give z 4.8 while Win still runs, and 20 more frames
        // reach GameOver.
        Example.Step("240");
        Assert.Equal(4.8f, raft.position.z, 3);
        Assert.Equal("Win", Scene);
        Example.Step("20");
        Assert.Equal("GameOver", Scene);

        Example.Load("Lose");
        raft = Find<SinkRaft>().transform;
        Example.Step("240");
        Assert.Equal(4.8f, raft.position.z, 3);
        // A fall of 0.96 is 240 × 0.02 × 0.2, the sinkSpeed the example sets.
        Assert.Equal(-0.96f, raft.position.y, 3);
        Example.Step("20");
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void HealthChangesByTheAmountUnclamped()
    {
        // This test uses the static instance directly, with no scene, and sets health to 100 first
        // since earlier tests change it. 100 - 150 gives -50, then +160 gives 110, with no
        // clamping at 0 or 100.
        HealthManager manager = HealthManager.Instance;
        manager.health = 100;
        manager.DescreaseHealth(150);
        Assert.Equal(-50, manager.health);
        manager.IncreaseHealth(160);
        Assert.Equal(110, manager.health);
    }
}
