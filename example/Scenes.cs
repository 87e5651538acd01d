/*
 * Builds the Menu and Game scenes in code, one method per scene, each registered by name in
 * SceneManager.builders so that LoadScene can call it. Make and Add create objects, and Set writes
 * serialized fields by name, reaching into private fields of base classes. Radio and Tab build the
 * repeated menu panels. Register must run before the first LoadScene, and every field name passed
 * to Set must exist on the target or one of its bases.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the Menu and Game scenes from the project's components and wires their fields, as Unity's
/// scene files would. The art is blank sprites named after what they stand for.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.builders["Menu"] = BuildMenu;
        SceneManager.builders["Game"] = BuildGame;
    }

    static void BuildMenu()
    {
        Add<Camera>("camera");
        Add<GameManager>("gameManager");
        // GameSetting indexes these arrays with the saved table and player 1 cue indices, so 9 and
        // 8 bound the saved values that work.
        Set(Add<GameData>("gameData"), ("tableSkins", Sprites("table", 9)), ("cueSkins", Sprites("cue", 8)));
        var music = Make("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicPlayer>();
        // The six difficulty button fields match the members of GameSetting's difficulty enum,
        // Very_Weak to Ultimate. The cue and AI cue panels are hidden objects with no buttons.
        Set(Add<UISetingManager>("settingManager"),
            ("_difficulty", Radio<UIDifficulty>("difficulty", "_veryWeakBtn", "_weakBtn", "_normalBtn", "_strongBtn", "_strongerBtn", "_ultimateBtn")),
            ("_tableSetting", Radio<UITableSetting>("tableSetting", Indexes(9))),
            ("_cueSetting", Add<UICueSetting>("cueSetting", null, false)),
            ("_aicueSetting", Add<UIAiCueSetting>("aiCueSetting", null, false)),
            ("_player1cueSetting", Radio<UIPlayer1CueSetting>("player1CueSetting", Indexes(8))),
            ("_player2cueSetting", Radio<UIPlayer2CueSetting>("player2CueSetting", Indexes(8))),
            ("_setting", Radio<UISetting>("setting", "_soundOn", "_soundOff", "_musicOn", "_musicOff")),
            ("_difficultyMark", Add<Text>("difficultyMark")),
            ("_tableMark", Add<SpriteRenderer>("tableMark")),
            ("_cueMark", Add<SpriteRenderer>("cueMark")),
            ("_shotPowerMark", Add<SpriteRenderer>("shotPowerMark")),
            ("_bkCue", Tab("cueTab")),
            ("_bkTable", Tab("tableTab")),
            ("_bkDifficulty", Tab("difficultyTab")),
            ("_bkSetting", Tab("settingTab")),
            ("_bkUI", Make("background")),
            ("_hideAllObj", Make("cover", null, false)),
            ("_QuitObj", Make("quit")));
        Add<UIExit>("exit", null, false);
        var frames = Sprites("frame", 4);
        var loading = Add<Image>("loading");
        loading.sprite = frames[0];
        Set(loading.gameObject.AddComponent<FrameAnimation>(), ("sprite", frames), ("rotate", new Vector2(1, 3)));
    }

    static void BuildGame()
    {
        Add<Camera>("camera").backgroundColor = new Color(0.1f, 0.4f, 0.2f, 0);
        var manager = Make("gameManager");
        // Set returns its target, so the CueController is filled first and then stored in the
        // GameManager field. The GameController and CueController sit on the manager's own object.
        Set(manager.AddComponent<GameManager>(),
            ("gameControllerScript", manager.AddComponent<GameController>()),
            ("cueController", Set(manager.AddComponent<CueController>(),
                ("_checkClick", Add<ScaleUI>("shotClick", null, false)),
                ("_controllers", new[] { Make("cueStick", null, false), Make("spinControl", null, false) }))));
        // GameManager's Awake records these positions for UndoAllBalls, since Awake runs only
        // after the whole scene is built.
        PlaceBall("whiteBall", "WhiteBall", new Vector3(-2, 0, 0));
        PlaceBall("ball1", "Ball1", new Vector3(1, 0.5f, 0));
        PlaceBall("ball8", "Ball8", new Vector3(2, 0, 0));
        var result = Add<UIResult>("result", null, false);
        // The text fields below are children of info, which is itself a child of the hidden result
        // panel, so they are active only when the result is.
        var info = Make("info", result.transform);
        Set(result,
            ("_aiGamePos", Place(Make("aiGamePos"), new Vector3(0, 2, 0))),
            ("_2playerGamePos", Place(Make("twoPlayerGamePos"), new Vector3(0, 1, 0))),
            ("_hitCount", Add<Text>("hitCount", info.transform)),
            ("_potCount", Add<Text>("potCount", info.transform)),
            ("_snookerCount", Add<Text>("snookerCount", info.transform)),
            ("_freeShotCount", Add<Text>("freeShotCount", info.transform)),
            ("_faultCount", Add<Text>("faultCount", info.transform)),
            ("_time", Add<Text>("time", info.transform)),
            ("_resultImg", Add<Image>("resultImage", result.transform)),
            ("_infoPart", info),
            ("_sprites", new[] { "none", "youWin", "youLost", "player1Win", "player2Win" }.Select(Sprite).ToArray()),
            ("_moreDiffBtn", Make("moreDifficulty", result.transform, false)));
        Set(Add<UIGameManager>("gameUI"),
            ("_uiResult", result.gameObject),
            ("_uiUndo", Set(Add<UIUndo>("undo", null, false), ("_undoBtn", Make("undoButton"))).gameObject),
            ("_uiPause", Make("pause", null, false).AddComponent<UIPause>().gameObject));
        Add<UIExit>("exit", null, false);
        // AddComponent returns the component, so .gameObject gets back to the same object for the
        // next AddComponent.
        Make("cueHide").AddComponent<SpriteRenderer>().gameObject.AddComponent<CueHideSetColor>();
        Make("spinBackground").AddComponent<BoxCollider>().gameObject.AddComponent<CueSpinBackgroundController>();
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // The parent is set before SetActive so that activity in the hierarchy already follows it.
        // While a scene is being built, SetActive and AddComponent wake nothing, and LoadScene
        // enables the active behaviours afterwards.
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static Transform Place(GameObject go, Vector3 position)
    {
        go.transform.position = position;
        return go.transform;
    }

    static void PlaceBall(string name, string tag, Vector3 position)
    {
        // Place returns the transform, and setting its tag writes the object's tag.
        Place(Add<Ball>(name).gameObject, position).tag = tag;
    }

    static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        return Enumerable.Range(0, count).Select(i => Sprite(prefix + i)).ToArray();
    }

    static string[] Indexes(int count)
    {
        // Indexes(3) gives "_Idx_0Btn", "_Idx_1Btn" and "_Idx_2Btn", the field names of a panel's
        // index buttons.
        return Enumerable.Range(0, count).Select(i => "_Idx_" + i + "Btn").ToArray();
    }

    /// <summary>
    /// A hidden panel with on and off sprites and a button with an image for each named field.
    /// </summary>
    static T Radio<T>(string name, params string[] buttonFields) where T : ScaleUI, new()
    {
        var panel = Set(Add<T>(name, null, false), ("_onSprite", Sprite("on")), ("_offSprite", Sprite("off")));
        foreach (var field in buttonFields)
        {
            // Trim('_') names the object after the field without its underscores, so "_weakBtn"
            // gives "weakBtn". The Image and Button share that object, so Button.image finds the
            // image.
            Set(panel, (field, Add<Image>(field.Trim('_'), panel.transform).gameObject.AddComponent<Button>()));
        }
        return panel;
    }

    static Image Tab(string name)
    {
        var tab = Add<Image>(name);
        tab.color = new Color(1, 1, 1, 0);
        return tab;
    }

    /// <summary>
    /// Sets fields by name, private ones of base classes too, as a scene file does.
    /// </summary>
    static T Set<T>(T target, params (string field, object value)[] fields)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        foreach (var (field, value) in fields)
        {
            var type = target.GetType();
            // GetField does not return private fields declared in a base class, so the search
            // climbs the base types until one declares the name. A name that none declares reaches
            // a null type and throws NullReferenceException.
            while (type.GetField(field, flags) == null)
            {
                type = type.BaseType;
            }
            type.GetField(field, flags).SetValue(target, value);
        }
        return target;
    }
}
