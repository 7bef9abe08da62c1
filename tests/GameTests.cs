/*
 * Plays the game end to end. The constructor resets the static turn counter and reloads the scene
 * through Play.Start. Each test then sends the command strings a player would type, checking
 * either Play's printed screen or components read straight off safetilemap.gameBoard. The assembly
 * attribute runs tests one at a time because Engine, Input and the game's statics are
 * process-wide, and each constructor rebuilds on top of that shared state. Buy clicks a tower
 * chain one tile at a time, each click also running a second of frames, and the chains table gives
 * the routes from the core to the three gates.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene and one input state for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the start's scene through the commands that the start reads.</summary>
public class GameTests
{
    // Tower chains from the core out to the towers beside the gates at (0, 10), (9, 0) and (19, 25).
    static readonly string[][] chains =
    {
        new[] { "12 13", "10 12", "8 13", "8 15", "6 15", "5 16", "3 16", "3 14", "2 13", "2 11", "1 11" },
        new[] { "15 12", "15 10", "14 8", "13 7", "11 7", "10 5", "8 4", "7 4", "7 2", "9 1" },
        new[] { "12 13", "11 14", "11 16", "13 17", "13 18", "15 19", "17 19", "18 20", "18 22", "19 24" },
    };

    public GameTests()
    {
        // turn is static and survives LoadScene, so without this reset a test would start at the
        // turn the previous one reached.
        GameManager.turn = 1;
        Play.Start();
    }

    static GameManager Manager => GameObject.Find("Game Manager").GetComponent<GameManager>();

    /// <summary>
    /// Indexes the board directly, so coordinates off the board throw rather than giving Command's
    /// "No tile" message.
    /// </summary>
    static T At<T>(int x, int y) where T : class => safetilemap.gameBoard[x, y].GetComponent<T>();

    static void Buy(string[] chain)
    {
        foreach (string tile in chain)
            Play.Command("click " + tile);
    }

    [Fact]
    public void BoardPlacesEachTileFromTheMapAndLinksItsNeighbours()
    {
        safeLandTiles tile = At<safeLandTiles>(3, 5);
        // Column 3, row 5 sits at x 4.05 and y 1.5 - 0.3 + 5 * 0.6 = 4.2, and is plain land, type
        // 1.
        Assert.Equal(4.05, tile.transform.position.x, 4);
        Assert.Equal(1.5 - 0.3 + 5 * 0.6, tile.transform.position.y, 4);
        Assert.Equal((3, 5, 1), (tile.tileGridX, tile.tileGridY, tile.tiletype));
        // Six neighbours whose side rows shift with the column: odd column 3 takes rows 4 and 5 on
        // each side, while even column 4 lists (3, 6) first and (5, 6) third; the sixth is the
        // tile straight below, as (7, 0) is for (7, 1).
        Assert.Equal(new[] { (2, 4), (2, 5), (4, 4), (3, 6), (4, 5), (3, 4) },
            tile.shurroundingTiles.Select(t => (t.GetComponent<safeLandTiles>().tileGridX, t.GetComponent<safeLandTiles>().tileGridY)));
        Assert.Equal((safetilemap.gameBoard[3, 6], safetilemap.gameBoard[5, 6]), (At<safeLandTiles>(4, 5).shurroundingTiles[0], At<safeLandTiles>(4, 5).shurroundingTiles[2]));
        Assert.Same(safetilemap.gameBoard[7, 0], At<safeLandTiles>(7, 1).shurroundingTiles[5]);
    }

    [Fact]
    public void TurnButtonAdvancesTheTurnAndPaysTheIncome()
    {
        Play.Command("click 12 13");
        GameManager manager = Manager;
        // The expected line is built from the stocks and incomes before the turn, so the turn must
        // add each income exactly once.
        Assert.True(manager.peoplePerTurn > 0 && manager.energyPerTurn > 0);
        string expected = $"Metal: {manager.metal + manager.metalPerTurn}  People: {manager.people + manager.peoplePerTurn}  Energy: {manager.energy + manager.energyPerTurn}  Turn: 2";
        Assert.Contains("Turn: 1", Play.Printout());
        Assert.StartsWith(expected, Play.Command("turn"));
    }

    [Fact]
    public void PoweringATowerBesideEachGateClosesThemAndWins()
    {
        // Towers lose power at each turn change, as
        // CoreConnectsItsTowersAndABoughtTowerPowersItsReach checks, so chains 2 and 0 each start
        // again from the tower at (12, 13).
        Buy(chains[1]);
        Play.Command("turn");
        Buy(chains[2]);
        Play.Command("turn");
        Buy(chains[0]);
        // Each gate's sprite swaps to the BigGate's closedSprite, named "closed" in GameScene.
        Assert.All(new[] { (0, 10), (9, 0), (19, 25) }, gate => Assert.Equal("closed", At<SpriteRenderer>(gate.Item1, gate.Item2).sprite.name));
        Assert.Contains("Victory", Play.Printout());
        // Winning disables the turn button and stops camera panning and zooming.
        Assert.False(Manager.turnButton.interactable);
        Assert.Equal((0f, 0f), (Manager.control.panSpeed, Manager.control.scrollSpeed));
    }

    [Fact]
    public void AGatePoweredOnTwoTurnsCountsOnce()
    {
        Buy(chains[0]);
        Play.Command("turn");
        // Powering the same gate again on a later turn leaves gatesClosed at 1, so one gate cannot
        // count twice toward the three.
        Buy(chains[0]);
        Assert.Equal(1, Manager.gatesClosed);
        Assert.DoesNotContain("Victory", Play.Printout());
    }

    [Fact]
    public void TwentyTurnsWithoutTheGatesLose()
    {
        // Nineteen presses reach turn 20; the twentieth shows turn 21 and defeat, and a further
        // press changes nothing because Press skips the now non-interactable button.
        for (int turn = 1; turn < 20; turn++)
            Assert.DoesNotContain("Defeat", Play.Command("turn"));
        Assert.Contains("Turn: 21  Defeat", Play.Command("turn"));
        Assert.False(Manager.turnButton.interactable);
        Assert.Contains("Turn: 21", Play.Command("turn"));
    }

    [Fact]
    public void TilesPoweredInALaterTurnPayAtTheNextTurnChange()
    {
        Play.Command("turn");
        Play.Command("turn");
        // Powered after two turn changes, the tower still gives 4 people and 4 energy a turn; the
        // next turn change pays them once and sets both rates back to 0.
        Play.Command("click 12 13");
        GameManager manager = Manager;
        Assert.Equal((4, 4), (manager.peoplePerTurn, manager.energyPerTurn));
        (int people, int energy) = (manager.people, manager.energy);
        Play.Command("turn");
        Assert.Equal((people + 4, energy + 4, 0, 0), (manager.people, manager.energy, manager.peoplePerTurn, manager.energyPerTurn));
    }

    [Fact]
    public void CoreConnectsItsTowersAndABoughtTowerPowersItsReach()
    {
        AudioSource sound = GameObject.Find("PowerUpSound").GetComponent<AudioSource>();
        // Before any click the core's two adjacent towers are connected but (10, 12) is not, and
        // clicking an unconnected tower charges nothing.
        Assert.True(At<TowerTile>(12, 13).connected && At<TowerTile>(14, 13).connected);
        Assert.False(At<TowerTile>(10, 12).connected);
        Assert.StartsWith("Metal: 30  People: 30  Energy: 30", Play.Command("click 10 12"));

        // One tower costs 2 metal, 1 worker and 1 energy: 30, 30, 30 becomes 28, 29, 29.
        Assert.StartsWith("Metal: 28  People: 29  Energy: 29", Play.Command("click 12 13"));
        Assert.Equal(Color.white, At<SpriteRenderer>(12, 13).color);
        Assert.True(sound.isPlaying);
        // Cleared and followed by a second of frames: the sound stays off, so the later frames do
        // not play it again.
        sound.isPlaying = false;
        Play.Command("wait 1");
        Assert.False(sound.isPlaying);
        // Powering (12, 13) activates the energy tile at (11, 13), giving 4 energy a turn, and
        // connects (10, 12) so it can now be bought.
        Assert.True(At<EnergyTile>(11, 13).active);
        Assert.Equal(Color.white, At<SpriteRenderer>(11, 13).color);
        Assert.Equal(4, Manager.energyPerTurn);
        Assert.True(At<TowerTile>(10, 12).connected);
        Play.Command("click 10 12");
        Assert.True(At<TowerTile>(10, 12).active);
        Play.Command("click 15 12");
        Assert.True(At<safeLandTiles>(16, 11).active);
        Play.Command("click 14 13");

        Play.Command("turn");
        // The turn change clears every rate and drops the bought towers' power and connections,
        // while (12, 13), beside the core, stays connected.
        Assert.Equal((0, 0, 0), (Manager.metalPerTurn, Manager.peoplePerTurn, Manager.energyPerTurn));
        Assert.False(At<TowerTile>(10, 12).active || At<TowerTile>(10, 12).connected || At<TowerTile>(12, 13).active);
        Assert.True(At<TowerTile>(12, 13).connected);
    }

    [Fact]
    public void ATowerNeedsEachOfItsCosts()
    {
        GameManager manager = Manager;
        // Each pass zeroes one stock, tries to buy, then restores 30; the tower stays off, and the
        // final 30, 30, 30 shows a refused purchase charges nothing.
        foreach (Action<int> set in new Action<int>[] { n => manager.metal = n, n => manager.people = n, n => manager.energy = n })
        {
            set(0);
            Play.Command("click 12 13");
            set(30);
            Assert.False(At<TowerTile>(12, 13).active);
        }
        Assert.Equal((30, 30, 30), (manager.metal, manager.people, manager.energy));
    }

    [Fact]
    public void HoveringATowerShowsItsCostsNearTheMouse()
    {
        // Hovering a tower opens the details panel with the three costs set in GameScene; hovering
        // the land tile at (3, 5) hides the panel, so Printout leaves it out.
        Assert.Contains($"Details at {new Vector3(325, 225)}: Required <color=#7a7a7a>Metal</color>: 2  \nRequired <color=#1d632b>Workers</color>: 1  \nRequired <color=#dbd339>Energy</color>: 1",
            Play.Command("hover 12 13"));
        Assert.DoesNotContain("Details", Play.Command("hover 3 5"));
    }

    [Fact]
    public void CameraPansZoomsAndStopsWhilePaused()
    {
        Transform camera = GameObject.Find("Main Camera").transform;
        Camera lens = camera.GetComponent<Camera>();
        // Half a second of w, 15 frames, moves the camera from y 9 to 19; a further second stops
        // at 20.
        Play.Command("key w 0.5");
        Assert.Equal(19, camera.position.y, 3);
        Play.Command("key w 1");
        Assert.Equal(20, camera.position.y, 3);
        // This scroll lasts one frame, since 0.03 s rounds to 1, and zooms 5 to 5.2; longer
        // scrolls stop at 7 and at 2.
        Play.Command("scroll 0.1 0.03");
        Assert.Equal(5.2, lens.orthographicSize, 3);
        Play.Command("scroll 1 2");
        Assert.Equal(7, lens.orthographicSize, 3);
        Play.Command("scroll -1 5");
        Assert.Equal(2, lens.orthographicSize, 3);

        // While the pause menu is open, s leaves the camera at 20; once the menu is closed, half a
        // second of s brings it back to 10.
        Assert.Contains("Pause menu open", Play.Command("key escape 0.1"));
        Play.Command("key s 1");
        Assert.Equal(20, camera.position.y, 3);
        Assert.Contains("Pause menu closed", Play.Command("key escape 0.1"));
        Play.Command("key s 0.5");
        Assert.Equal(10, camera.position.y, 3);
    }

    [Fact]
    public void OpeningThePauseMenuSelectsItsQuitButton()
    {
        // The scene's event system is the one EventSystemChecker keeps, with its input module
        // forced active.
        EventSystem events = UnityEngine.Object.FindObjectOfType<EventSystem>();
        Assert.Same(events, EventSystemChecker.menuEventSystem);
        Assert.True(events.GetComponent<StandaloneInputModule>().forceModuleActive);
        Assert.Contains("Pause menu open, selected: Quit", Play.Command("key escape 0.1"));
        // With the selection cleared, closing and reopening the menu selects Quit again.
        events.SetSelectedGameObject(null);
        Play.Command("key escape 0.1");
        Assert.Contains("Pause menu open, selected: Quit", Play.Command("key escape 0.1"));
    }

    [Fact]
    public void QuitButtonEndsTheProgram()
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // The first quit comes while the menu is closed and is ignored; the escape opens it, the
        // second quit ends Main, and the final turn is never read.
        Console.SetIn(new StringReader("quit\nkey escape 0.1\nquit\nturn\n"));
        Play.Main();
        Console.SetOut(console);
        Assert.Contains("Pause menu open", output.ToString());
        Assert.EndsWith("Quit." + Environment.NewLine, output.ToString());
        Assert.DoesNotContain("Turn: 2", output.ToString());
    }

    [Fact]
    public void FlexibleUIPartsTakeTheLookOfOneData()
    {
        var data = ScriptableObject.CreateInstance<FlexibleUIData>();
        data.buttonColorBlock.normalColor = Color.grey;
        data.sliderColorBlock.normalColor = new Color(0, 1, 0, 1);
        data.imageColor = new Color(0, 0, 1, 1);
        data.textColor = new Color(1, 0, 0, 1);
        data.font = new Font();
        var own = new Font();
        // LoadScene wakes nothing until this build returns, so each part already has its data and
        // the Plain overrides when it first runs.
        Engine.LoadScene("Skins", () =>
        {
            new GameObject("Button").AddComponent<FlexibleUIButton>().flexibleUIData = data;
            new GameObject("Image").AddComponent<FlexibleUIImage>().flexibleUIData = data;
            new GameObject("Slider").AddComponent<FlexibleUISlider>().flexibleUIData = data;
            new GameObject("Text").AddComponent<FlexibleUIText>().flexibleUIData = data;
            new GameObject("Plain").AddComponent<FlexibleUIText>().flexibleUIData = data;
            GameObject.Find("Plain").GetComponent<FlexibleUIText>().useMainFont = false;
            GameObject.Find("Plain").GetComponent<Text>().font = own;
        });
        Assert.Equal(Color.grey, GameObject.Find("Button").GetComponent<Button>().colors.normalColor);
        Assert.Equal(data.imageColor, GameObject.Find("Image").GetComponent<Image>().color);
        Assert.Equal(data.sliderColorBlock.normalColor, GameObject.Find("Slider").GetComponent<Slider>().colors.normalColor);
        Assert.Equal((data.textColor, data.font), (GameObject.Find("Text").GetComponent<Text>().color, GameObject.Find("Text").GetComponent<Text>().font));
        // Plain, with useMainFont off, takes the data's colour but keeps its own font.
        Assert.Equal((data.textColor, own), (GameObject.Find("Plain").GetComponent<Text>().color, GameObject.Find("Plain").GetComponent<Text>().font));
    }
}
