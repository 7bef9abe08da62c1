/*
 * Drives the scene from text. Main ties Application.quitting to the quit flag, calls Start and
 * prints the screen, then passes each input line to Command until the game quits or input ends.
 * Command checks a line against the arguments table and turns tile coordinates into a
 * safetilemap.gameBoard object. It then sets Input state or sends mouse messages around Run, runs
 * one more second and returns Printout. Run steps the engine at 30 frames a second and gives the
 * hovered tile OnMouseOver before each step. hovered and quit are static and outlive a scene, so
 * Start resets them before loading; the tests call Start and Command directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The start: does the engine's part. It loads the game's scene, reads one command a line, passes
/// it to the scripts as input, runs frames at a fixed rate and prints what the screen shows.
/// </summary>
public static class Play
{
    const int FramesPerSecond = 30;
    /// <summary>
    /// How many words follow each command name; "click 3 5" needs exactly 3 words, "turn" exactly
    /// 1.
    /// </summary>
    static readonly Dictionary<string, int> arguments = new Dictionary<string, int>
    {
        ["click"] = 2, ["hover"] = 2, ["look"] = 2, ["mouse"] = 2, ["scroll"] = 2, ["key"] = 2, ["wait"] = 1, ["turn"] = 0, ["quit"] = 0,
    };
    /// <summary>
    /// The tile under the pretend mouse; Run sends it OnMouseOver every frame until a later hover
    /// replaces it.
    /// </summary>
    static GameObject hovered;
    static bool quit;

    public static void Main()
    {
        Application.quitting += () => quit = true;
        Start();
        Console.WriteLine(Printout());
        // quit is tested before ReadLine, so once the game quits no further line is read or run.
        for (string line; !quit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Command(line));
    }

    public static void Start()
    {
        quit = false;
        hovered = null;
        GameScene.Load();
        Run(1);
    }

    /// <summary>Passes one command to the game, then runs a second of frames and tells the screen.</summary>
    public static string Command(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] number = new float[2];
        // A key command's first argument is a key name, so parsing skips it; "key w 0.5" leaves
        // number[0] at 0 and puts 0.5 in number[1]. The invariant culture makes "0.5" parse the
        // same on every locale.
        if (word.Length == 0 || !arguments.TryGetValue(word[0], out int count) || word.Length != count + 1
            || Enumerable.Range(1, count).Any(i => !(word[0] == "key" && i == 1) && !float.TryParse(word[i], NumberStyles.Float, CultureInfo.InvariantCulture, out number[i - 1])))
            return "Can't read: " + line;
        GameObject tile = null;
        if (word[0] is "click" or "hover" or "look")
        {
            // The casts truncate toward zero: "click 2.9 3" picks (2, 3), and "-0.5" becomes 0 and
            // passes the bound check.
            int x = (int)number[0], y = (int)number[1];
            if (x < 0 || y < 0 || x >= safetilemap.GridMaxX || y >= safetilemap.GridMaxY)
                return $"No tile at ({x}, {y})";
            tile = safetilemap.gameBoard[x, y];
        }
        switch (word[0])
        {
            case "click":
                tile.SendMessage("OnMouseDown");
                break;
            case "hover":
                // Moving to another tile sends OnMouseExit to the old one only; hovering the same
                // tile again sends nothing, and no OnMouseEnter is ever sent.
                if (hovered != tile)
                    hovered?.SendMessage("OnMouseExit");
                hovered = tile;
                break;
            case "look":
                SpriteRenderer look = tile.GetComponent<SpriteRenderer>();
                // Returns at once, without the second of frames the other commands run.
                return $"Tile type {tile.GetComponent<safeLandTiles>().tiletype}, colour {look.color}, sprite {look.sprite.name}";
            case "turn":
                Press(GameObject.Find("TurnButton").GetComponent<Button>());
                break;
            case "quit":
                // Press ignores the button while the pause menu is hidden, so quit with the menu
                // closed falls through to a normal second of frames; if the click raised
                // Application.quitting, the flag is already set here.
                Press(GameObject.Find("Main Camera").GetComponent<CameraController>().PauseMenu.GetComponent<MenuObject>().firstSelectedObject.GetComponent<Button>());
                if (quit)
                    return "Quit.";
                break;
            case "key":
                // The key stays held for the given seconds; letting go puts it in the released
                // set, which the first frame of the closing Run sees before EndFrame clears it.
                Input.SetKey(word[1], true);
                Run(number[1]);
                Input.SetKey(word[1], false);
                break;
            case "mouse":
                // Only moves the pointer; the frames that react to it run below.
                Input.mousePosition = new Vector3(number[0], number[1]);
                break;
            case "scroll":
                Input.scrollWheel = number[0];
                Run(number[1]);
                Input.scrollWheel = 0;
                break;
            case "wait":
                Run(number[0]);
                break;
        }
        Run(1);
        return Printout();
    }

    /// <summary>A button takes a click only while it is shown and interactable.</summary>
    static void Press(Button button)
    {
        if (button.gameObject.activeInHierarchy && button.interactable)
            button.onClick.Invoke();
    }

    static void Run(float seconds)
    {
        // The frame count is rounded: 0.5 s gives 15 frames, 0.03 s gives 0.9, rounded to 1, and
        // 0.01 s gives none.
        for (int frame = 0; frame < Math.Round(seconds * FramesPerSecond); frame++)
        {
            hovered?.SendMessage("OnMouseOver");
            Engine.Step(1f / FramesPerSecond);
        }
    }

    public static string Printout()
    {
        // Names whose object is missing or inactive are dropped, so WinText appears only once
        // shown; the two-space join gives lines such as "Metal: 30  People: 30".
        string screen = string.Join("  ", new[] { "MetalText", "PeopleText", "EnergyText", "TurnText", "WinText" }
            .Select(GameObject.Find).Where(o => o).Select(o => o.GetComponent<TextMeshProUGUI>().text));
        GameObject details = GameObject.Find("DetailsImage");
        // The details panel is reported only while DetailsImage is active.
        if (details)
            screen += $"\nDetails at {details.transform.position}: {details.GetComponentInChildren<TextMeshProUGUI>().text}";
        GameObject camera = GameObject.Find("Main Camera");
        // The selection is read from the event system that EventSystemChecker.menuEventSystem
        // holds, which must exist by the time Printout runs.
        GameObject selected = EventSystemChecker.menuEventSystem.currentSelectedGameObject;
        screen += $"\nPause menu {(camera.GetComponent<CameraController>().PauseMenu.activeSelf ? "open" : "closed")}, selected: {(selected ? selected.name : "nothing")}";
        return screen + $"\nCamera at {camera.transform.position}, size {camera.GetComponent<Camera>().orthographicSize}";
    }
}
