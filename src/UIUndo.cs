/*
 * Undo confirmation panel. OnOk restores the balls through GameManager, hides the undo button,
 * shows the cue controllers, resets the timer of whichever player is current and closes the panel.
 * Showing the panel also makes the interstitial-ad call.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUndo : ScaleUI
{
    [SerializeField]
    private GameObject _undoBtn;

    public void OnOk()
    {
        GameManager.Instance.UndoAllBalls();

        _undoBtn.SetActive(false);

        GameManager.Instance.cueController.ShowAllControllers();

        if (GameManager.Instance.gameControllerScript.IsCurPlayer1())
        {
            GameManager.Instance.gameControllerScript.resetTimers(1, false);
        }
        else
        {
            GameManager.Instance.gameControllerScript.resetTimers(2, false);
        }
        Hide();
    }


    protected override void AfterShow()
    {
        base.AfterShow();

        AdmobController.ShowInterstitialAdsStatic();
    }

}
