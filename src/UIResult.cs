/*
 * Shows the end-of-game result panel. ShowResult bumps a static counter shared by every instance,
 * makes the interstitial-ad call, sets the result image from _sprites by the enum's numeric value
 * and then branches on the result. Wins and losses against the AI move the image to the AI
 * position and fill the statistics from GameManager's DataCollection. Two-player results move it
 * to the two-player position and hide the statistics. Only those four branches call Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIResult : ScaleUI
{

    /// <summary>
    /// The numeric values index _sprites, so the array order must match. For example, player2Win
    /// (4) reads _sprites[4], which needs at least five entries.
    /// </summary>
    public enum ResultType
    {
        None = 0,
        youWin = 1,
        youLost = 2,
        player1Win = 3,
        player2Win = 4
    }

    [SerializeField]
    private Transform _aiGamePos;

    [SerializeField]
    private Transform _2playerGamePos;

    [SerializeField]
    private Text _hitCount;

    [SerializeField]
    private Text _potCount;

    [SerializeField]
    private Text _snookerCount;

    [SerializeField]
    private Text _freeShotCount;

    [SerializeField]
    private Text _faultCount;

    [SerializeField]
    private Text _time;

    [SerializeField]
    private Image _resultImg;

    [SerializeField]
    private GameObject _infoPart;

    [SerializeField]
    private Sprite[] _sprites;

    [SerializeField]
    private GameObject _moreDiffBtn;

    private ResultType _resultType = ResultType.None;

    private static int Result_Count;

    private string _getResultLog(ResultType resultType)
    {
        return GameManager.Instance.GameSetting.GetDifficultyMark() + "_" + resultType.ToString();
    }

    public void ShowResult(ResultType resultType)
    {
        //每次显示玩一局就多计数1
        Result_Count += 1;

        AdmobController.ShowInterstitialAdsStatic();

        string log = _getResultLog(resultType);


        _resultType = resultType;

        _resultImg.sprite = _sprites[(int)_resultType];

        // None falls to default: the sprite is changed but the panel is not shown.
        switch (_resultType)
        {
            case ResultType.youWin:
                _showYouWin();
                break;
            case ResultType.youLost:
                _showYouLost();
                break;
            case ResultType.player1Win:
                _showPlayer1Win();
                break;
            case ResultType.player2Win:
                _showPlayer2Win();
                break;
            default:
                break;
        }
    }

    private void _showYouWin()
    {
   
        // The _moreDiffBtn object is activated only on a win below Ultimate; this class has no
        // step that deactivates it.
        if (GameManager.Instance.GameSetting._gameDifficulty
          !=
          GameSetting.GameDifficulty.Ultimate
          )

        {
            _moreDiffBtn.SetActive(true);
        }



        _resultImg.transform.position = _aiGamePos.position;

        _infoPart.SetActive(true);

        _refreashInfo();

        Show();
    }

    private void _showYouLost()
    {
        _resultImg.transform.position = _aiGamePos.position;

        _infoPart.SetActive(true);

        _refreashInfo();

        Show();
    }

    private void _showPlayer1Win()
    {
        _resultImg.transform.position = _2playerGamePos.position;

        // Two-player results carry no statistics, so the info part is hidden and not refreshed.
        _infoPart.SetActive(false);

        Show();
    }

    private void _showPlayer2Win()
    {
        _resultImg.transform.position = _2playerGamePos.position;

        _infoPart.SetActive(false);

        Show();
    }

    private void _refreashInfo()
    {
        DataCollection dataCollection = GameManager.Instance.DataCollection;

        _hitCount.text = "" + dataCollection.HitNum;

        _potCount.text = "" + dataCollection.PotsNum;

        _snookerCount.text = "" + dataCollection.snookerCount;

        _freeShotCount.text = "" + dataCollection.freeBallCount;

        _faultCount.text = "" + dataCollection.faultCount;

        // The elapsed time is cast to int, dropping any fraction, before Utils.GetMinusFormate
        // formats it.
        _time.text = "" + Utils.GetMinusFormate((int)dataCollection.time);

    }
}
