using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Exit dialog offering to quit the app, return to the menu scene or resume.
/// </summary>
public class UIExit : ScaleUI
{
  
    public void OnExitYes()
    {
        Application.Quit();
    }

    /// <summary>
    /// Hide runs before the scene load so the dialog is closed when the menu scene starts.
    /// </summary>
    public void OnBackMenu()
    {
        Hide();
        SceneManager.LoadScene("Menu");
    }

    public void OnExitNo()
    {
        // In a game the controller resumes play; without one the time scale goes back to normal.
        if (GameManager.Instance.gameControllerScript != null)
        {
            GameManager.Instance.gameControllerScript.ContinueGame();
        }
        else
        {
            Time.timeScale = 1f;
        }

        Hide();

        // The shot click handler is shown again only while a game screen exists and the result
        // screen is not up.
        if (UIGameManager.Instance() != null)
        {
            if (!UIGameManager.Instance().IsGameInEnd())
            {
                GameManager.Instance.cueController.GetCheckClick().Show();
            }
        }
    }
}
