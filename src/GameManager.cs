using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One in each scene: the saved settings, this game's statistics and the game's controllers, which
/// are null in the menu.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }

    public GameSetting GameSetting { get; private set; }

    public DataCollection DataCollection { get; private set; }

    public GameController gameControllerScript;

    public CueController cueController;

    private readonly Dictionary<Ball, Vector3> _startPositions = new Dictionary<Ball, Vector3>();

    void Awake()
    {
        Instance = this;
        GameSetting = new GameSetting();
        DataCollection = new DataCollection();

        foreach (Ball ball in FindObjectsOfType<Ball>())
        {
            _startPositions[ball] = ball.transform.position;
        }
    }

    /// <summary>
    /// Puts every ball back where it stood when the game started.
    /// </summary>
    public void UndoAllBalls()
    {
        foreach (var pair in _startPositions)
        {
            pair.Key.transform.position = pair.Value;
        }
    }
}
