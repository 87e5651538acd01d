/*
 * Base for radio-style panels. SetOn shows the on sprite and makes the button unclickable, so the
 * current choice can't be picked again; SetOff restores both.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIRadio : ScaleUI
{
    [SerializeField]
    private Sprite _onSprite;

    [SerializeField]
    private Sprite _offSprite;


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

}
