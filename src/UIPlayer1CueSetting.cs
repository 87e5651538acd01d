/*
 * Lets player 1 pick one of eight cues through radio-style buttons. Each To*Idx handler passes its
 * index, 0 to 7, to _toCueIdx. That method writes the index into the shared GameSetting's player 1
 * cue index, saves all settings, redraws the buttons and refreshes the settings manager's cue
 * mark. _refresh turns every button off, then turns on the one whose index matches the stored
 * value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayer1CueSetting : UIRadio
{
    [SerializeField]
    private Button _Idx_0Btn;

    [SerializeField]
    private Button _Idx_1Btn;

    [SerializeField]
    private Button _Idx_2Btn;

    [SerializeField]
    private Button _Idx_3Btn;

    [SerializeField]
    private Button _Idx_4Btn;

    [SerializeField]
    private Button _Idx_5Btn;

    [SerializeField]
    private Button _Idx_6Btn;

    [SerializeField]
    private Button _Idx_7Btn;


    void Start()
    {
        _refresh();
    }

    void OnEnable()
    {

    }

    private IEnumerator _delayAd()
    {
        AdmobController.ShowInterstitialAdsStatic();

        yield return Constants.WaitSeconds.wait0_1s;
    }
    void OnDisable()
    {
    }

    void _refresh()
    {
        // Clearing first leaves at most one selected button. A stored index outside 0 to 7 leaves
        // all eight off and clickable.
        _disableAllBtns();

        switch (GameManager.Instance.GameSetting._player1CueIdx)
        {
            case 0:
                SetOn(_Idx_0Btn);
                break;
            case 1:
                SetOn(_Idx_1Btn);
                break;
            case 2:
                SetOn(_Idx_2Btn);
                break;
            case 3:
                SetOn(_Idx_3Btn);
                break;
            case 4:
                SetOn(_Idx_4Btn);
                break;
            case 5:
                SetOn(_Idx_5Btn);
                break;
            case 6:
                SetOn(_Idx_6Btn);
                break;
            case 7:
                SetOn(_Idx_7Btn);
                break;
            default:
                break;
        }
    }

    private void _disableAllBtns()
    {
        SetOff(_Idx_0Btn);
        SetOff(_Idx_1Btn);
        SetOff(_Idx_2Btn);
        SetOff(_Idx_3Btn);
        SetOff(_Idx_4Btn);
        SetOff(_Idx_5Btn);
        SetOff(_Idx_6Btn);
        SetOff(_Idx_7Btn);
    }


    public void To0Idx()
    {
        _toCueIdx(0);
    }

    public void To1Idx()
    {
        _toCueIdx(1);
    }

    public void To2Idx()
    {
        _toCueIdx(2);
    }

    public void To3Idx()
    {
        _toCueIdx(3);
    }

    public void To4Idx()
    {
        _toCueIdx(4);
    }

    public void To5Idx()
    {
        _toCueIdx(5);
    }

    public void To6Idx()
    {
        _toCueIdx(6);
    }

    public void To7Idx()
    {
        _toCueIdx(7);
    }

    void _toCueIdx(int idx)
    {
        GameSetting setting = GameManager.Instance.GameSetting;
        // Assign before saving and redrawing, because _refresh reads this field. For example,
        // To3Idx stores 3 and then only _Idx_3Btn turns on.
        setting._player1CueIdx = idx;

        setting.WriterAllSetting();

        _refresh();

        // Runs last so the cue mark reads the index already stored.
        UISetingManager.Instance().RefreshCueMark();
    }
}
