/*
 * Keeps the player's menu choices as public fields that start from PlayerPrefs, change in memory
 * and are written back together by WriterAllSetting.
 */
using UnityEngine;

/// <summary>
/// The player's choices, read from PlayerPrefs when made; each is the first value, or 0, until one is
/// saved.
/// </summary>
public class GameSetting
{
    public enum GameDifficulty
    {
        Very_Weak,
        Weak,
        Normal,
        Strong,
        Stronger,
        Ultimate
    }

    public enum SwitchOption
    {
        On,
        Off
    }

    /// <summary>
    /// The saved int is cast without a range check, so a stored 7 gives an unnamed difficulty,
    /// which GetDifficultyMark shows as "7".
    /// </summary>
    public GameDifficulty _gameDifficulty = (GameDifficulty)PlayerPrefs.GetInt("gameDifficulty");

    public int _tableIdx = PlayerPrefs.GetInt("tableIdx");

    public int _player1CueIdx = PlayerPrefs.GetInt("player1CueIdx");

    public int _player2CueIdx = PlayerPrefs.GetInt("player2CueIdx");

    public SwitchOption _soundSwitch = (SwitchOption)PlayerPrefs.GetInt("soundSwitch");

    public SwitchOption _musicSwitch = (SwitchOption)PlayerPrefs.GetInt("musicSwitch");

    /// <summary>
    /// Changes only this instance, and nothing is kept until WriterAllSetting runs.
    /// </summary>
    public void SetDifficulty(GameDifficulty difficulty)
    {
        _gameDifficulty = difficulty;
    }

    public void WriterAllSetting()
    {
        PlayerPrefs.SetInt("gameDifficulty", (int)_gameDifficulty);
        PlayerPrefs.SetInt("tableIdx", _tableIdx);
        PlayerPrefs.SetInt("player1CueIdx", _player1CueIdx);
        PlayerPrefs.SetInt("player2CueIdx", _player2CueIdx);
        PlayerPrefs.SetInt("soundSwitch", (int)_soundSwitch);
        PlayerPrefs.SetInt("musicSwitch", (int)_musicSwitch);
        // SetInt alone keeps the values in memory, and Save writes them to storage.
        PlayerPrefs.Save();
    }

    public string GetDifficultyMark()
    {
        return _gameDifficulty.ToString();
    }

    public Sprite GetTableSprite()
    {
        // An index at or past the length of the skins array throws IndexOutOfRangeException.
        return GameData.Instance().tableSkins[_tableIdx];
    }

    /// <summary>
    /// The menu shows one cue image, player 1's.
    /// </summary>
    public Sprite GetCueSprite()
    {
        return GameData.Instance().cueSkins[_player1CueIdx];
    }
}
