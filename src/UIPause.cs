/*
 * Pause panel whose back-to-menu handler leaves the game by loading the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIPause : MonoBehaviour
{

    public void OnBackToMenu()
    {
        SceneManager.LoadScene("Menu");
    }

}
