using UnityEngine;

/// <summary>
/// Base of the dialogs and panels that are shown and hidden as a whole.
/// </summary>
public class ScaleUI : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);

        AfterShow();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    protected virtual void AfterShow()
    {
    }
}
