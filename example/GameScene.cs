/*
 * Builds the playable scene inside Engine.LoadScene, whose loading flag keeps every script asleep
 * until Build returns, so fields assigned after AddComponent are in place before any Awake runs.
 * Build first creates the shared skin and blank sprite that Skin and Tile read. It then creates
 * the game manager, the hidden pause menu, the camera, the screen texts and buttons, a sound
 * source and the tile map. Objects are linked both through fields (manager.control,
 * manager.turnButton, map.gameManager) and through the names that Play and the tests look up with
 * GameObject.Find. The tile prefabs come from Engine.Prefab, so they stay outside the scene, never
 * wake and serve as templates in the map's prefab array.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The game's scene, built with the project's own components under the names that the scripts
/// look up, and loaded through the engine stand-in. The start and the tests play it.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Shared by every Skin call, so all flexible UI parts point at one data object; Build must set
    /// it, and blank, before calling Skin or Tile.
    /// </summary>
    static FlexibleUIData skin;
    static Sprite blank;

    public static void Load() => Engine.LoadScene("Game", Build);

    static void Build()
    {
        skin = ScriptableObject.CreateInstance<FlexibleUIData>();
        skin.buttonColorBlock.normalColor = Color.white;
        skin.imageColor = new Color(0.1f, 0.1f, 0.1f, 0.8f);
        skin.textColor = Color.white;
        skin.font = new Font { name = "Main" };
        blank = new Sprite { name = "blank" };

        GameManager manager = new GameObject("Game Manager").AddComponent<GameManager>();
        // All three stocks start at 30, the figure the tests read back as "Metal: 30  People: 30
        // Energy: 30".
        manager.metal = manager.people = manager.energy = 30;

        GameObject pauseMenu = new GameObject("PauseMenu");
        Skin<FlexibleUIImage>(pauseMenu);
        GameObject quit = Child(pauseMenu, "Quit");
        Skin<FlexibleUIButton>(quit);
        // The Quit click calls QuitApplication.Quit on the same object; Play's quit command
        // reaches this button through MenuObject.firstSelectedObject, set two lines below.
        quit.GetComponent<Button>().onClick.AddListener(quit.AddComponent<QuitApplication>().Quit);
        Skin<FlexibleUIText>(Child(pauseMenu, "Title"));
        pauseMenu.AddComponent<MenuObject>().firstSelectedObject = quit;
        // Hidden from the start: Engine.Enable skips inactive objects, so the menu's scripts first
        // wake when something calls SetActive(true).
        pauseMenu.SetActive(false);

        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(11, 9, -10);
        camera.AddComponent<Camera>().orthographicSize = 5;
        manager.control = camera.AddComponent<CameraController>();
        manager.control.panlimit = new Vector2(15, 10);
        manager.control.PauseMenu = pauseMenu;

        GameObject screen = new GameObject("ScreenUI");
        // Centre of the screen, (400, 300) at the default 800 by 600.
        screen.AddComponent<RectTransform>().position = new Vector3(Screen.width / 2, Screen.height / 2);
        screen.AddComponent<Canvas>();
        // Play.Printout finds these texts by name and joins them with two spaces.
        foreach (string name in new[] { "MetalText", "PeopleText", "EnergyText", "TurnText" })
            Child(screen, name).AddComponent<TextMeshProUGUI>();
        manager.winText = Child(screen, "WinText").AddComponent<TextMeshProUGUI>();
        // GameObject.Find skips inactive objects, so Printout leaves the win text out until it is
        // shown.
        manager.winText.gameObject.SetActive(false);
        GameObject turn = Child(screen, "TurnButton");
        Skin<FlexibleUIButton>(turn);
        manager.turnButton = turn.GetComponent<Button>();
        // Play's turn command presses this button, which does nothing once it is not interactable.
        manager.turnButton.onClick.AddListener(manager.turnChange);
        GameObject details = Child(screen, "DetailsImage");
        details.AddComponent<Image>();
        Child(details, "DetailsText").AddComponent<TextMeshProUGUI>();

        new GameObject("PowerUpSound").AddComponent<AudioSource>();

        safetilemap map = new GameObject("Tile Map").AddComponent<safetilemap>();
        map.gameManager = manager.gameObject;
        // Fifteen slots; 0, 6, 8 and 11 are left null.
        GameObject[] prefabs = map.tilePrefabHolder = new GameObject[15];
        prefabs[1] = Tile("Land");
        prefabs[2] = Tile("Core");
        // Tile already added safeLandTiles, so GetComponent finds it here.
        prefabs[2].AddComponent<CoreTile>().tileInfo = prefabs[2].GetComponent<safeLandTiles>();
        prefabs[3] = Tile("Metal");
        // The AddComponent result goes both onto the prefab and into safeLandTiles' field, and the
        // next line sets level on that same component; the worker and energy prefabs follow the
        // same pattern.
        prefabs[3].GetComponent<safeLandTiles>().metalScript = prefabs[3].AddComponent<MetalTile>();
        prefabs[3].GetComponent<MetalTile>().level = 1;
        prefabs[4] = Tile("Workers");
        prefabs[4].GetComponent<safeLandTiles>().workerScript = prefabs[4].AddComponent<WorkerTiles>();
        prefabs[4].GetComponent<WorkerTiles>().level = 1;
        prefabs[5] = Tile("Energy");
        prefabs[5].GetComponent<safeLandTiles>().EnergyScript = prefabs[5].AddComponent<EnergyTile>();
        prefabs[5].GetComponent<EnergyTile>().level = 1;
        // Slots 7 and 10 hold one and the same object, so the BigGate and closed sprite set
        // through slot 7 are on slot 10 too.
        prefabs[7] = prefabs[10] = Tile("Gate");
        prefabs[7].GetComponent<safeLandTiles>().gateScript = prefabs[7].AddComponent<BigGate>();
        prefabs[7].GetComponent<BigGate>().closedSprite = new Sprite { name = "closed" };
        prefabs[9] = Tile("Tower");
        TowerTile tower = prefabs[9].GetComponent<safeLandTiles>().towerScript = prefabs[9].AddComponent<TowerTile>();
        tower.tileInfoHolder = prefabs[9].GetComponent<safeLandTiles>();
        // Buying a tower costs these amounts, which the tests see as 30, 30, 30 turning into 28,
        // 29, 29.
        tower.metalNeeded = 2;
        tower.workersNeeded = 1;
        tower.energyNeeded = 1;
        // One Edge object fills three slots, so the ImapassibleTile added through slot 12 is on 13
        // and 14 as well.
        prefabs[12] = prefabs[13] = prefabs[14] = Tile("Edge");
        prefabs[12].AddComponent<ImapassibleTile>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // The parent setter also adds the child to the parent's children list, which Engine.Enable
        // walks when the scene comes alive.
        child.transform.parent = parent.transform;
        return child;
    }

    static void Skin<T>(GameObject gameObject) where T : FlexibleUI
    {
        // AddComponent wakes nothing while LoadScene is building, so the data is set before Awake;
        // called outside a build, Awake would run before this assignment.
        gameObject.AddComponent<T>().flexibleUIData = skin;
    }

    /// <summary>A tile prefab: a blank placeholder sprite and the tile's own safeLandTiles.</summary>
    static GameObject Tile(string name)
    {
        // Engine.Prefab keeps the object out of the scene, so GameObject.Find never returns it and
        // it never wakes.
        GameObject tile = Engine.Prefab(name);
        tile.AddComponent<SpriteRenderer>().sprite = blank;
        tile.AddComponent<safeLandTiles>();
        return tile;
    }
}
