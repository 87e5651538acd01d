/*
 * Sound and music on/off panel that uses two buttons per option. The button for the current state
 * gets the on sprite and becomes unclickable, while the other gets the off sprite. Each To*
 * handler stores the switch in GameSetting, saves all settings and redraws that pair. The music
 * redraw also starts or stops the MusicPlayer singleton. Every enable makes the interstitial-ad
 * call and then redraws both pairs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISetting : ScaleUI
{
    [SerializeField]
    private Sprite _onSprite;

    [SerializeField]
    private Sprite _offSprite;

    [SerializeField]
    private Button _soundOn;

    [SerializeField]
    private Button _soundOff;

    [SerializeField]
    private Button _musicOn;

    [SerializeField]
    private Button _musicOff;

  
    private void _refresh()
    {
        _refreashMusic();

        _refreashSound();
    }

    private void _refreashSound()
    {
        GameSetting setting = GameManager.Instance.GameSetting;

        // Any value other than On draws the off state.
        if (setting._soundSwitch == GameSetting.SwitchOption.On)
        {
            SetOn(_soundOn);
            SetOff(_soundOff);
        }
        else
        {
            SetOn(_soundOff);
            SetOff(_soundOn);
        }
    }

    public void ToSoundOn()
    {
        GameSetting setting = GameManager.Instance.GameSetting;
        // Store, then save, then redraw, since the redraw reads the field back.
        setting._soundSwitch = GameSetting.SwitchOption.On;
        setting.WriterAllSetting();
        _refreashSound();
    }

    public void ToSoundOff()
    {
        GameSetting setting = GameManager.Instance.GameSetting;
        setting._soundSwitch = GameSetting.SwitchOption.Off;
        setting.WriterAllSetting();
        _refreashSound();
    }

    private void _refreashMusic()
    {
        GameSetting setting = GameManager.Instance.GameSetting;

        if (setting._musicSwitch == GameSetting.SwitchOption.On)
        {
            SetOn(_musicOn);
            SetOff(_musicOff);
            // This runs on every enable as well as on a toggle, so PlayMusic is called each time
            // the panel opens with music on.
            framework.Utils.Singleton<MusicPlayer>.Instance().PlayMusic();
        }
        else
        {
            SetOn(_musicOff);
            SetOff(_musicOn);
            framework.Utils.Singleton<MusicPlayer>.Instance().StopMusic();
        }
    }

    public void ToMusicOn()
    {
        GameSetting setting = GameManager.Instance.GameSetting;
        setting._musicSwitch = GameSetting.SwitchOption.On;
        setting.WriterAllSetting();
        _refreashMusic();
    }

    public void ToMusicOff()
    {
        GameSetting setting = GameManager.Instance.GameSetting;
        setting._musicSwitch = GameSetting.SwitchOption.Off;
        setting.WriterAllSetting();
        _refreashMusic();
    }

    /// <summary>
    /// Same behaviour as UIRadio's helpers, repeated here because this class derives from ScaleUI.
    /// </summary>
    protected void SetOn(Button btn)
    {
        btn.interactable = false;
        btn.image.sprite = _onSprite;
    }

    protected void SetOff(Button btn)
    {
        btn.interactable = true;
        btn.image.sprite = _offSprite;

    }

    private void OnEnable()
    {
        AdmobController.ShowInterstitialAdsStatic();

        _refresh();
    }
}
