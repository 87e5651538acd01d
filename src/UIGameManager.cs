/*
 * Singleton holding the in-game result, undo and pause panels. It hides the undo and pause panels
 * for a return and reports the game as ended while the result panel is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameManager : framework.Utils.Singleton<UIGameManager>
{
    [SerializeField]
    private GameObject _uiResult;

    [SerializeField]
    private GameObject _uiUndo;

    [SerializeField]
    private GameObject _uiPause;

    public void HideGameUIForReturn()
    {
        if (_uiUndo.activeSelf)
        {
            _uiUndo.SetActive(false);
        }

        if (_uiPause.activeSelf)
        {
            _uiPause.SetActive(false);
        }
    }

    public bool IsGameInEnd()
    {
        return _uiResult.activeSelf;
    }
}
