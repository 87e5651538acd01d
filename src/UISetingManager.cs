/*
 * Singleton that runs the settings menu: it owns seven sub-panels, shows one at a time and keeps
 * three marks (difficulty text, table sprite and cue sprite) in step with GameSetting. Every Show*
 * method switches _hideAllObj on, hides the quit object and _bkUI, hides the other panels and
 * shows its own. It also highlights one tab background by making it opaque white while the others
 * go fully transparent. HideAll undoes that state. The sub-panels call the public Refresh* methods
 * after saving a change, so the marks follow the stored settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISetingManager : framework.Utils.Singleton<UISetingManager>
{
    /// <summary>
    /// White with zero alpha hides a tab background's image without deactivating it; colorWhite
    /// below shows it at full opacity.
    /// </summary>
    static Color colorAlpha = new Color(1, 1, 1, 0);

    static Color colorWhite = new Color(1, 1, 1, 1);

    [SerializeField]
    private UIDifficulty _difficulty;

    [SerializeField]
    private UITableSetting _tableSetting;

    [SerializeField]
    private UICueSetting _cueSetting;

    [SerializeField]
    private UIAiCueSetting _aicueSetting;

    [SerializeField]
    private UIPlayer1CueSetting _player1cueSetting;

    [SerializeField]
    private UIPlayer2CueSetting _player2cueSetting;

    [SerializeField]
    private UISetting _setting;

    [SerializeField]
    private Text _difficultyMark;

    [SerializeField]
    private SpriteRenderer _tableMark;

    [SerializeField]
    private SpriteRenderer _cueMark;

    [SerializeField]
    private SpriteRenderer _shotPowerMark;

    [SerializeField]
    private Image _bkCue;

    [SerializeField]
    private Image _bkTable;

    [SerializeField]
    private Image _bkDifficulty;

    [SerializeField]
    private Image _bkSetting;

    [SerializeField]
    private GameObject _bkUI;

    [SerializeField]
    private GameObject _hideAllObj;

    [SerializeField]
    private GameObject _QuitObj;

    private bool startMark;


    void Start()
    {
        startMark = true;

        // All three marks are drawn once from the saved settings at start; after that they change
        // only through the Refresh* calls.
        _refreashDifficultyMark();

        _refreashTableIdxMark();

        _refreashCueIdxMark();
    }


    /// <summary>
    /// Called by the difficulty panel after it saves a new level.
    /// </summary>
    public void RefreshDifficultyMark()
    {
        _refreashDifficultyMark();
    }

    /// <summary>
    /// Called by the table panel after it saves a new table index.
    /// </summary>
    public void RefreshTableMark()
    {
        _refreashTableIdxMark();
    }

    /// <summary>
    /// Called by both player cue panels after they save a cue index.
    /// </summary>
    public void RefreshCueMark()
    {
        _refreashCueIdxMark();
    }

    private void _refreashDifficultyMark()
    {
        string difName = GameManager.Instance.GameSetting.GetDifficultyMark();
        _difficultyMark.text = difName;
    }

    private void _refreashTableIdxMark()
    {
        Sprite sprite = GameManager.Instance.GameSetting.GetTableSprite();
        _tableMark.sprite = sprite;
    }

    private void _refreashCueIdxMark()
    {
        Sprite sprite = GameManager.Instance.GameSetting.GetCueSprite();
        _cueMark.sprite = sprite;

        // The same sprite goes to both the cue mark and the shot-power mark, so the two always
        // match.
        _shotPowerMark.sprite = sprite;
    }

 
    /// <summary>
    /// Only the difficulty, table and cue panels get an accessor here; the AI cue, player cue and
    /// sound panels have none.
    /// </summary>
    public UIDifficulty Difficulty
    {
        get
        {
            return _difficulty;
        }
    }

    public UITableSetting TableSetting
    {
        get
        {
            return _tableSetting;
        }
    }

    public UICueSetting CueSetting
    {
        get
        {
            return _cueSetting;
        }
    }

    public void ShowDifficulty()
    {
        // Entering any panel takes the same three steps: _hideAllObj on, and the quit object and
        // background UI off.
        _hideAllObj.SetActive(true);

        _QuitObj.SetActive(false);

        _bkUI.SetActive(false);

        _cueSetting.Hide();

        _aicueSetting.Hide();

        _player1cueSetting.Hide();

        _player2cueSetting.Hide();

        _tableSetting.Hide();

        _setting.Hide();

        _difficulty.Show();

        // Only the difficulty tab background is opaque.
        _bkDifficulty.color = colorWhite;
        _bkCue.color = colorAlpha;
        _bkTable.color = colorAlpha;
        _bkSetting.color = colorAlpha;
    }

    public void ShowTableSetting()
    {
        _hideAllObj.SetActive(true);

        _QuitObj.SetActive(false);

        _bkUI.SetActive(false);

        _cueSetting.Hide();

        _aicueSetting.Hide();

        _player1cueSetting.Hide();

        _player2cueSetting.Hide();

        _tableSetting.Show();

        _setting.Hide();

        _difficulty.Hide();

        _bkDifficulty.color = colorAlpha;
        _bkCue.color = colorAlpha;
        _bkTable.color = colorWhite;
        _bkSetting.color = colorAlpha;
    }

    public void ShowCueSetting()
    {
        _hideAllObj.SetActive(true);

        _QuitObj.SetActive(false);

        _bkUI.SetActive(false);

        _cueSetting.Show();

        _aicueSetting.Hide();

        _player1cueSetting.Hide();

        _player2cueSetting.Hide();

        _tableSetting.Hide();

        _setting.Hide();

        _difficulty.Hide();

        _bkDifficulty.color = colorAlpha;
        _bkCue.color = colorWhite;
        _bkTable.color = colorAlpha;
        _bkSetting.color = colorAlpha;
    }

    public void ShowAiCueSetting()
    {
        _hideAllObj.SetActive(true);

        _QuitObj.SetActive(false);

        _bkUI.SetActive(false);

        _cueSetting.Hide();

        _aicueSetting.Show();

        _player1cueSetting.Hide();

        _player2cueSetting.Hide();

        _tableSetting.Hide();

        _setting.Hide();

        _difficulty.Hide();

        _bkDifficulty.color = colorAlpha;
        // The AI, player 1 and player 2 cue panels highlight the same cue tab as the main cue
        // panel, so the tabs don't tell them apart.
        _bkCue.color = colorWhite;
        _bkTable.color = colorAlpha;
        _bkSetting.color = colorAlpha;
    }

    public void ShowPlayer1CueSetting()
    {
        _hideAllObj.SetActive(true);

        _QuitObj.SetActive(false);

        _bkUI.SetActive(false);

        _cueSetting.Hide();

        _aicueSetting.Hide();

        _player1cueSetting.Show();

        _player2cueSetting.Hide();

        _tableSetting.Hide();

        _setting.Hide();

        _difficulty.Hide();

        _bkDifficulty.color = colorAlpha;
        _bkCue.color = colorWhite;
        _bkTable.color = colorAlpha;
        _bkSetting.color = colorAlpha;
    }

    public void ShowPlayer2CueSetting()
    {
        _hideAllObj.SetActive(true);

        _QuitObj.SetActive(false);

        _bkUI.SetActive(false);

        _cueSetting.Hide();

        _aicueSetting.Hide();

        _player1cueSetting.Hide();

        _player2cueSetting.Show();

        _tableSetting.Hide();

        _setting.Hide();

        _difficulty.Hide();

        _bkDifficulty.color = colorAlpha;
        _bkCue.color = colorWhite;
        _bkTable.color = colorAlpha;
        _bkSetting.color = colorAlpha;
    }

    public void ShowSetting()
    {
        _hideAllObj.SetActive(true);

        _QuitObj.SetActive(false);

        _bkUI.SetActive(false);

        _setting.Show();

        _cueSetting.Hide();

        _aicueSetting.Hide();

        _player1cueSetting.Hide();

        _player2cueSetting.Hide();

        _tableSetting.Hide();

        _difficulty.Hide();

        _bkDifficulty.color = colorAlpha;
        _bkCue.color = colorAlpha;
        _bkTable.color = colorAlpha;
        _bkSetting.color = colorWhite;
    }

    public void ShowBKUI()
    {
        // Only reactivates the background UI; panels, tabs and the quit object keep their current
        // state.
        _bkUI.SetActive(true);
    }

    public void QuitApp()
    {
        Application.Quit();
    }

    public void HideAll()
    {
        // Reverses every Show*: _hideAllObj off, the quit object and background UI on, all seven
        // panels hidden and all four tabs transparent.
        _hideAllObj.SetActive(false);

        _QuitObj.SetActive(true);

        _bkUI.SetActive(true);

        _setting.Hide();

        _cueSetting.Hide();

        _aicueSetting.Hide();

        _player1cueSetting.Hide();

        _player2cueSetting.Hide();

        _tableSetting.Hide();

        _difficulty.Hide();

        _bkDifficulty.color = colorAlpha;
        _bkCue.color = colorAlpha;
        _bkTable.color = colorAlpha;
        _bkSetting.color = colorAlpha;
    }
}
