/*
 * Drives a six-option difficulty picker built on the radio-button helpers of its base class. Each
 * public To* handler passes one GameDifficulty value to _toDifficult. That method stores the value
 * in the shared GameSetting, saves all settings, redraws the buttons and then asks the settings
 * manager to update its difficulty label. _refresh clears every button before marking the one that
 * matches the stored difficulty. Every enable of the panel starts a coroutine that makes the
 * static interstitial-ad call.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIDifficulty : UIRadio
{
    [SerializeField]
    private Button _veryWeakBtn;

    [SerializeField]
    private Button _weakBtn;

    [SerializeField]
    private Button _normalBtn;

    [SerializeField]
    private Button _strongBtn;

    [SerializeField]
    private Button _strongerBtn;

    [SerializeField]
    private Button _ultimateBtn;

    [SerializeField]
    private Text _veryWeakWinText;

    [SerializeField]
    private Text _weakWinText;

    [SerializeField]
    private Text _normalWinText;

    [SerializeField]
    private Text _strongWinText;

    [SerializeField]
    private Text _strongerWinText;

    [SerializeField]
    private Text _ultimateWinText;

    void Start()
    {
        // The first draw reads the saved difficulty; later redraws come only from _toDifficult.
        _refresh();
    }

    void OnEnable()
    {
        // The ad call runs in the coroutine's first step, so it happens in the same frame the
        // panel is enabled.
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
        // Resetting all six first keeps a previously chosen button from staying selected. A
        // difficulty that matches no case leaves all six clickable with the off sprite.
        _enbaleAllBtns();

        switch (GameManager.Instance.GameSetting._gameDifficulty)
        {
            case GameSetting.GameDifficulty.Very_Weak:
                SetOn(_veryWeakBtn);
                break;
            case GameSetting.GameDifficulty.Weak:
                SetOn(_weakBtn);
                break;
            case GameSetting.GameDifficulty.Normal:
                SetOn(_normalBtn);
                break;
            case GameSetting.GameDifficulty.Strong:
                SetOn(_strongBtn);
                break;
            case GameSetting.GameDifficulty.Stronger:
                SetOn(_strongerBtn);
                break;
            case GameSetting.GameDifficulty.Ultimate:
                SetOn(_ultimateBtn);
                break;
            default:
                break;
        }
    }

    private void _enbaleAllBtns()
    {
        SetOff(_veryWeakBtn);
        SetOff(_weakBtn);
        SetOff(_normalBtn);
        SetOff(_strongBtn);
        SetOff(_strongerBtn);
        SetOff(_ultimateBtn);
    }

    public void ToVeryWeak()
    {
        _toDifficult(GameSetting.GameDifficulty.Very_Weak);
    }

    public void ToWeak()
    {
        _toDifficult(GameSetting.GameDifficulty.Weak);
    }

    public void ToNormal()
    {
        _toDifficult(GameSetting.GameDifficulty.Normal);
    }

    public void ToStrong()
    {
        _toDifficult(GameSetting.GameDifficulty.Strong);
    }

    public void ToStronger()
    {
        _toDifficult(GameSetting.GameDifficulty.Stronger);
    }

    public void ToUltimate()
    {
        _toDifficult(GameSetting.GameDifficulty.Ultimate);
    }

    void _toDifficult(GameSetting.GameDifficulty dif)
    {
        GameSetting setting = GameManager.Instance.GameSetting;

        // The new value must be stored before _refresh, which reads it back. For example, ToStrong
        // sets Strong, so _refresh turns on only _strongBtn.
        setting.SetDifficulty(dif);

        setting.WriterAllSetting();

        _refresh();

        UISetingManager.Instance().RefreshDifficultyMark();
    }
   
}
