using UnityEngine;

/// <summary>
/// The shot click panel and the cue-control objects.
/// </summary>
public class CueController : MonoBehaviour
{
    [SerializeField]
    private ScaleUI _checkClick;

    [SerializeField]
    private GameObject[] _controllers;

    public ScaleUI GetCheckClick()
    {
        return _checkClick;
    }

    public void ShowAllControllers()
    {
        foreach (GameObject controller in _controllers)
        {
            controller.SetActive(true);
        }
    }
}
