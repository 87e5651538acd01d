/*
 * Table picker with nine radio-style buttons for indices 0 to 8. Each To*Idx handler hands its
 * index to _toTableIdx. That method writes the shared GameSetting's table index, saves all
 * settings, redraws the buttons and refreshes the settings manager's table mark. _refresh turns
 * every button off and then turns on the one matching the stored index. Each enable starts a
 * coroutine that makes the interstitial-ad call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITableSetting : UIRadio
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

    [SerializeField]
    private Button _Idx_8Btn;


    void Start()
    {
        _refresh();
    }

    void OnEnable()
    {
        // The ad call happens in the coroutine's first step, in the frame the panel is enabled.
        StartCoroutine(_delayAd());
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
        // Clearing all nine first leaves at most one selected. An index outside 0 to 8 leaves
        // every button off and clickable.
        _disableAllBtns();

        switch (GameManager.Instance.GameSetting._tableIdx)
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
            case 8:
                SetOn(_Idx_8Btn);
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
        SetOff(_Idx_8Btn);
    }


    public void To0Idx()
    {
        _toTableIdx(0);
    }

    public void To1Idx()
    {
        _toTableIdx(1);
    }

    public void To2Idx()
    {
        _toTableIdx(2);
    }

    public void To3Idx()
    {
        _toTableIdx(3);
    }

    public void To4Idx()
    {
        _toTableIdx(4);
    }

    public void To5Idx()
    {
        _toTableIdx(5);
    }

    public void To6Idx()
    {
        _toTableIdx(6);
    }

    public void To7Idx()
    {
        _toTableIdx(7);
    }

    public void To8Idx()
    {
        _toTableIdx(8);
    }

    void _toTableIdx(int idx)
    {
        GameSetting setting = GameManager.Instance.GameSetting;
        // Stored before _refresh reads it. For example, To8Idx sets 8, so only _Idx_8Btn turns on,
        // and then the table mark is redrawn from the same value.
        setting._tableIdx = idx;

        setting.WriterAllSetting();

        _refresh();

        UISetingManager.Instance().RefreshTableMark();
    }
}
