using UnityEngine;

/// <summary>
/// Whose turn it is and that player's shot timer.
/// </summary>
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Seconds a player has for a shot.
    /// </summary>
    public float shotTime = 30f;

    public float timeLeft;

    private int _curPlayer = 1;

    void Update()
    {
        timeLeft = System.Math.Max(0, timeLeft - Time.deltaTime);
    }

    public bool IsCurPlayer1()
    {
        return _curPlayer == 1;
    }

    /// <summary>
    /// Gives the turn to the player and starts that player's timer again from the full shot time.
    /// </summary>
    public void resetTimers(int player, bool option)
    {
        _curPlayer = player;
        timeLeft = shotTime;
    }

    /// <summary>
    /// Resumes play at normal speed.
    /// </summary>
    public void ContinueGame()
    {
        Time.timeScale = 1f;
    }
}
