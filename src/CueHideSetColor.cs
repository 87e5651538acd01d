/*
 * Tints this object's sprite to the main camera's background colour, forced fully opaque.
 */
using UnityEngine;

public class CueHideSetColor : MonoBehaviour
{
    private void Start()
    {
        var backColor = Camera.main.backgroundColor;
        backColor.a = 1f;
        this.GetComponent<SpriteRenderer>().color = backColor;
    }
}
