/*
 * Drives the Menu and Game scenes frame by frame through xUnit and checks what their UI objects
 * show after each job is triggered. The constructor clears saved preferences, resets the time
 * scale and registers the scenes, so every test starts from defaults. Small helpers find objects
 * even when they are inactive and read their sprite names and texts. Saved settings are read back
 * through a freshly constructed GameSetting instead of the one GameManager holds, so those checks
 * look past the live in-memory instance.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The Unity stand-in is static: scenes, time and saved settings are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the Menu and Game scenes as the host builds them, starting from no saved
/// settings.
/// </summary>
public class JobTests
{
    /// <summary>
    /// One simulated step of a thirtieth of a second, used after a scene load or panel change so
    /// the scene can react before anything is asserted.
    /// </summary>
    const float Frame = 1 / 30f;

    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one; without it,
    /// a time scale of 0 or 2 or a saved choice from an earlier test would carry into the next.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Scenes.Register();
    }

    static void Load(string scene)
    {
        // Running a frame after the load lets it take effect and the scene's objects start before
        // a test looks them up.
        SceneManager.LoadScene(scene);
        EngineLoop.RunFrame(Frame);
    }

    static T Find<T>() where T : UnityEngine.Object
    {
        // Passing true includes inactive objects, so hidden panels can still be found; First
        // throws if nothing of that type exists.
        return UnityEngine.Object.FindObjectsOfType(typeof(T), true).OfType<T>().First();
    }

    static GameObject Obj(string name)
    {
        // Matches the exact object name, active or not; with duplicate names, the first one the
        // search returns wins.
        return UnityEngine.Object.FindObjectsOfType(typeof(GameObject), true).OfType<GameObject>().First(o => o.name == name);
    }

    static string SpriteOf(string name)
    {
        return Obj(name).GetComponent<SpriteRenderer>().sprite.name;
    }

    static string TextOf(string name)
    {
        return Obj(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// The panel's buttons that are marked; a button is marked when it shows "on" and can't be
    /// pressed, and shows "off" and can be pressed otherwise.
    /// </summary>
    static string[] Marked(Component panel)
    {
        // Only direct children of the panel count, so buttons nested deeper or on other panels are
        // left out.
        var buttons = UnityEngine.Object.FindObjectsOfType(typeof(Button), true).OfType<Button>()
            .Where(b => b.transform.parent == panel.transform).ToArray();
        // Every button must keep the rule before any is counted, so a button showing "on" that can
        // still be pressed fails the test here.
        Assert.All(buttons, b => Assert.Equal(b.image.sprite.name == "on", !b.interactable));
        // Names come back in search order, and callers compare whole arrays in that order, such as
        // soundOff before musicOff.
        return buttons.Where(b => !b.interactable).Select(b => b.gameObject.name).ToArray();
    }

    [Fact]
    public void DifficultyMarksItsButtonSavesItAndNamesItInTheMenu()
    {
        Load("Menu");
        // Showing the panel and then running a frame lets it mark the current choice; with nothing
        // saved, that choice is veryWeakBtn.
        Find<UISetingManager>().ShowDifficulty();
        EngineLoop.RunFrame(Frame);
        Assert.Equal(new[] { "veryWeakBtn" }, Marked(Find<UIDifficulty>()));

        Find<UIDifficulty>().ToStrong();

        Assert.Equal(new[] { "strongBtn" }, Marked(Find<UIDifficulty>()));
        Assert.Equal(GameSetting.GameDifficulty.Strong, new GameSetting()._gameDifficulty);
        Assert.Equal("Strong", TextOf("difficultyMark"));
    }

    [Fact]
    public void TableMarksItsButtonSavesItAndShowsItInTheMenu()
    {
        Load("Menu");
        Find<UITableSetting>().To8Idx();

        Assert.Equal(new[] { "Idx_8Btn" }, Marked(Find<UITableSetting>()));
        Assert.Equal(8, new GameSetting()._tableIdx);
        Assert.Equal("table8", SpriteOf("tableMark"));
    }

    [Fact]
    public void Player1CueMarksItsButtonSavesItAndShowsItInTheMenu()
    {
        Load("Menu");
        Find<UIPlayer1CueSetting>().To7Idx();

        Assert.Equal(new[] { "Idx_7Btn" }, Marked(Find<UIPlayer1CueSetting>()));
        Assert.Equal(7, new GameSetting()._player1CueIdx);
        Assert.Equal("cue7", SpriteOf("cueMark"));
        Assert.Equal("cue7", SpriteOf("shotPowerMark"));
    }

    [Fact]
    public void Player2CueMarksItsButtonAndSavesIt()
    {
        Load("Menu");
        Find<UIPlayer2CueSetting>().To5Idx();

        Assert.Equal(new[] { "Idx_5Btn" }, Marked(Find<UIPlayer2CueSetting>()));
        Assert.Equal(5, new GameSetting()._player2CueIdx);
    }

    [Fact]
    public void SoundAndMusicFollowTheSavedSwitchesAndEachToggleSavesItsOwn()
    {
        Load("Menu");
        // Both switches are set to Off on the live setting before the panel opens, so ShowSetting
        // must read them from there.
        GameManager.Instance.GameSetting._soundSwitch = GameSetting.SwitchOption.Off;
        GameManager.Instance.GameSetting._musicSwitch = GameSetting.SwitchOption.Off;
        // The first AudioSource found is taken as the music; starting it first means the test can
        // see it stopped.
        var music = Find<AudioSource>();
        music.Play();
        var setting = Find<UISetting>();

        Find<UISetingManager>().ShowSetting();
        Assert.Equal(new[] { "soundOff", "musicOff" }, Marked(setting));
        Assert.False(music.isPlaying);

        // Each toggle changes only its own switch: after the music goes on, sound stays off.
        setting.ToMusicOn();
        Assert.Equal(new[] { "soundOff", "musicOn" }, Marked(setting));
        Assert.True(music.isPlaying);
        Assert.Equal(GameSetting.SwitchOption.On, new GameSetting()._musicSwitch);

        setting.ToSoundOn();
        Assert.Equal(new[] { "soundOn", "musicOn" }, Marked(setting));
        Assert.Equal(GameSetting.SwitchOption.On, new GameSetting()._soundSwitch);

        // Turning both off again must stop the music and save Off for each switch.
        setting.ToSoundOff();
        setting.ToMusicOff();
        Assert.Equal(new[] { "soundOff", "musicOff" }, Marked(setting));
        Assert.False(music.isPlaying);
        Assert.Equal(GameSetting.SwitchOption.Off, new GameSetting()._soundSwitch);
        Assert.Equal(GameSetting.SwitchOption.Off, new GameSetting()._musicSwitch);
    }

    [Theory]
    [InlineData("ShowDifficulty", "difficulty", "difficultyTab")]
    [InlineData("ShowTableSetting", "tableSetting", "tableTab")]
    [InlineData("ShowCueSetting", "cueSetting", "cueTab")]
    [InlineData("ShowAiCueSetting", "aiCueSetting", "cueTab")]
    [InlineData("ShowPlayer1CueSetting", "player1CueSetting", "cueTab")]
    [InlineData("ShowPlayer2CueSetting", "player2CueSetting", "cueTab")]
    [InlineData("ShowSetting", "setting", "settingTab")]
    public void EachTabShowsItsPanelAloneAndLightsItsTabUntilHideAll(string show, string panel, string tab)
    {
        var panels = new[] { "difficulty", "tableSetting", "cueSetting", "aiCueSetting", "player1CueSetting", "player2CueSetting", "setting" };
        var tabs = new[] { "difficultyTab", "tableTab", "cueTab", "settingTab" };
        Load("Menu");
        var manager = Find<UISetingManager>();

        // Calls the show method named in the test data by reflection; a misspelled name makes
        // GetMethod return null and the call throw.
        typeof(UISetingManager).GetMethod(show).Invoke(manager, null);
        // Exactly one of the seven panels may be active. The four cue panels share cueTab, so the
        // tab check alone cannot tell them apart.
        Assert.Equal(new[] { panel }, panels.Where(p => Obj(p).activeSelf));
        // A lit tab has full alpha; after HideAll, every tab must be at alpha 0.
        Assert.Equal(new[] { tab }, tabs.Where(t => Obj(t).GetComponent<Image>().color.a == 1));
        // While a panel is up, cover is shown and quit and background are hidden; HideAll flips
        // all three.
        Assert.Equal(new[] { true, false, false }, new[] { "cover", "quit", "background" }.Select(o => Obj(o).activeSelf));

        manager.HideAll();
        Assert.DoesNotContain(panels, p => Obj(p).activeSelf);
        Assert.DoesNotContain(tabs, t => Obj(t).GetComponent<Image>().color.a != 0);
        Assert.Equal(new[] { false, true, true }, new[] { "cover", "quit", "background" }.Select(o => Obj(o).activeSelf));
    }

    [Fact]
    public void SavedSettingsComeBackWhenTheMenuLoadsAgain()
    {
        Load("Menu");
        Find<UIDifficulty>().ToUltimate();
        Find<UITableSetting>().To3Idx();
        Find<UIPlayer1CueSetting>().To2Idx();

        // Loading the scene again rebuilds the menu, so the marks must come from what was saved.
        Load("Menu");

        Assert.Equal("Ultimate", TextOf("difficultyMark"));
        Assert.Equal("table3", SpriteOf("tableMark"));
        Assert.Equal("cue2", SpriteOf("cueMark"));
    }

    [Fact]
    public void AiWinBelowUltimateShowsTheStatisticsAndTheMoreDifficultyButton()
    {
        Load("Game");
        // Statistics are set on the live collection before the result is shown. For example, a
        // time of 65.7 seconds is 1 minute 5.7 seconds and must read "01:05", so the fraction is
        // dropped and not rounded up.
        GameManager.Instance.DataCollection.HitNum = 4;
        GameManager.Instance.DataCollection.time = 65.7f;

        Find<UIResult>().ShowResult(UIResult.ResultType.youWin);

        Assert.True(Obj("result").activeSelf);
        Assert.Equal("youWin", Obj("resultImage").GetComponent<Image>().sprite.name);
        // In a game against the AI, the result image moves to aiGamePos; a two-player result uses
        // twoPlayerGamePos instead.
        Assert.Equal(Obj("aiGamePos").transform.position, Obj("resultImage").transform.position);
        Assert.True(Obj("info").activeSelf);
        Assert.Equal("4", TextOf("hitCount"));
        Assert.Equal("01:05", TextOf("time"));
        Assert.True(Obj("moreDifficulty").activeSelf);
    }

    [Fact]
    public void AiWinAtUltimateLeavesTheMoreDifficultyButtonHidden()
    {
        Load("Game");
        // Raising the difficulty to the top level on the live setting leaves no higher level to
        // offer.
        GameManager.Instance.GameSetting.SetDifficulty(GameSetting.GameDifficulty.Ultimate);

        Find<UIResult>().ShowResult(UIResult.ResultType.youWin);

        Assert.True(Obj("result").activeSelf);
        Assert.False(Obj("moreDifficulty").activeSelf);
    }

    [Fact]
    public void TwoPlayerWinHidesTheInfoPart()
    {
        Load("Game");
        Find<UIResult>().ShowResult(UIResult.ResultType.player2Win);

        Assert.True(Obj("result").activeSelf);
        Assert.Equal("player2Win", Obj("resultImage").GetComponent<Image>().sprite.name);
        Assert.Equal(Obj("twoPlayerGamePos").transform.position, Obj("resultImage").transform.position);
        Assert.False(Obj("info").activeSelf);
    }

    [Fact]
    public void UndoPutsEveryBallBackAndGivesTheTurnBackWithAFullTimer()
    {
        Load("Game");
        // Starting positions are recorded before the balls are moved, and the undo must restore
        // exactly these.
        var balls = UnityEngine.Object.FindObjectsOfType<Ball>();
        var start = balls.Select(b => b.transform.position).ToArray();
        var game = Find<GameController>();
        game.resetTimers(2, false);
        foreach (var ball in balls)
        {
            ball.transform.position = new Vector3(5, 5, 0);
        }
        // A one-second frame lets the moved positions settle before the undo is offered and
        // accepted.
        EngineLoop.RunFrame(1);
        Find<UIUndo>().Show();

        Find<UIUndo>().OnOk();

        Assert.Equal(start, balls.Select(b => b.transform.position));
        Assert.False(Obj("undoButton").activeSelf);
        Assert.True(Obj("cueStick").activeSelf && Obj("spinControl").activeSelf);
        // After the undo, the turn belongs to the other player, and the timer is back at the full
        // shot time.
        Assert.False(game.IsCurPlayer1());
        Assert.Equal(game.shotTime, game.timeLeft);
        Assert.False(Obj("undo").activeSelf);

        // At time scale 2, a one-second frame must take 2 seconds off the timer, which shows it
        // counts scaled time.
        Time.timeScale = 2;
        EngineLoop.RunFrame(1);
        Assert.Equal(game.shotTime - 2, game.timeLeft);
    }

    [Fact]
    public void ExitNoInAGameResumesAndShowsTheShotClickPanelUnlessTheResultIsUp()
    {
        Load("Game");
        // A time scale of 0 stands for a paused game, and declining the exit must bring it back to
        // 1.
        Time.timeScale = 0;
        var exit = Find<UIExit>();
        exit.Show();

        exit.OnExitNo();
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Obj("shotClick").activeSelf);
        Assert.False(Obj("exit").activeSelf);

        // With shotClick hidden and a result up, declining the exit must leave shotClick hidden.
        Obj("shotClick").SetActive(false);
        Find<UIResult>().ShowResult(UIResult.ResultType.youLost);
        exit.Show();
        exit.OnExitNo();
        Assert.False(Obj("shotClick").activeSelf);
    }

    [Fact]
    public void ExitInTheMenuRestoresNormalTimeAndExitYesQuits()
    {
        Load("Menu");
        Time.timeScale = 0;
        var exit = Find<UIExit>();
        exit.Show();

        exit.OnExitNo();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Obj("exit").activeSelf);

        var quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed right after the call, so this test's flag is never set by a later
        // quit.
        Application.quitting += onQuit;
        exit.OnExitYes();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void BackToMenuFromExitAndFromPauseLandsInMenu()
    {
        Load("Game");
        var exit = Find<UIExit>();
        exit.Show();
        // Going back to the menu from Exit must switch the active scene to Menu and leave the exit
        // panel inactive.
        exit.OnBackMenu();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find<UISetingManager>());
        Assert.False(exit.gameObject.activeSelf);

        Load("Game");
        // The pause panel's own back button reaches the same scene without the exit panel.
        Find<UIPause>().OnBackToMenu();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find<UISetingManager>());
    }

    [Fact]
    public void GameUIClosesUndoAndPauseAndEndsWithTheResult()
    {
        Load("Game");
        var ui = UIGameManager.Instance();
        // Both panels are opened by hand so the test can see that HideGameUIForReturn closes them.
        Obj("undo").SetActive(true);
        Obj("pause").SetActive(true);

        ui.HideGameUIForReturn();
        Assert.False(Obj("undo").activeSelf);
        Assert.False(Obj("pause").activeSelf);

        // The game counts as ended only once a result is shown.
        Assert.False(ui.IsGameInEnd());
        Find<UIResult>().ShowResult(UIResult.ResultType.player1Win);
        Assert.True(ui.IsGameInEnd());
    }

    [Fact]
    public void FrameAnimationStepsByTheIntervalInUnscaledTimeWrapsAndTurns()
    {
        Load("Menu");
        var animation = Find<FrameAnimation>();
        var image = animation.GetComponent<Image>();
        var turned = animation.transform.eulerAngles;
        // With the time scale at 0, any frame change must come from unscaled time.
        Time.timeScale = 0;
        // One full interval moves the animation to a known frame, whose number is read from a
        // sprite name such as "frame3".
        EngineLoop.RunFrame(animation.interval);
        var frame = int.Parse(image.sprite.name.Replace("frame", ""));

        // Half an interval is not enough for a step, so the sprite stays the same.
        EngineLoop.RunFrame(animation.interval / 2);
        Assert.Equal("frame" + frame, image.sprite.name);
        // Each full interval moves one frame and wraps with modulo. For example, with 4 sprites
        // starting at 3, the steps show 0, 1, 2, 3, ending on the starting frame.
        for (var i = 1; i <= animation.sprite.Length; i++)
        {
            EngineLoop.RunFrame(animation.interval);
            Assert.Equal("frame" + (frame + i) % animation.sprite.Length, image.sprite.name);
        }
        // Besides changing frames, the animation must also have rotated.
        Assert.NotEqual(turned, animation.transform.eulerAngles);
    }

    [Fact]
    public void CueHideTakesTheCameraBackgroundMadeOpaque()
    {
        Load("Game");
        var background = Camera.main.backgroundColor;

        // The hiding sprite copies the camera's background colour but with alpha forced to 1, so
        // it is never see-through.
        Assert.Equal(new Color(background.r, background.g, background.b, 1), Obj("cueHide").GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void CueSpinBackgroundSwitchesItsCollider()
    {
        Load("Game");
        var controller = Find<CueSpinBackgroundController>();

        // The collider is switched off and back on to show that each call sets the state directly.
        controller.disableCollider();
        Assert.False(controller.GetComponent<BoxCollider>().enabled);
        controller.enableCollider();
        Assert.True(controller.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void PotBallTakesWhiteAndNumberedBallsAndThrowsOnOtherTags()
    {
        Load("Game");
        var result = new CueResultCollection();

        // The white ball and the numbered balls 1 and 8 are potted into the same result without
        // error.
        result.PotBall(Obj("whiteBall").GetComponent<Ball>());
        result.PotBall(Obj("ball1").GetComponent<Ball>());
        result.PotBall(Obj("ball8").GetComponent<Ball>());

        // Once ball1 is retagged as Cushion, potting it again must throw FormatException, even
        // after earlier pots into the same result.
        Obj("ball1").tag = "Cushion";
        Assert.Throws<FormatException>(() => result.PotBall(Obj("ball1").GetComponent<Ball>()));
    }
}
