/*
 * Singleton that holds the sprite arrays for the table skins and the cue skins.
 */
using UnityEngine;
using framework.Utils;

public class GameData : Singleton<GameData>
{
    public Sprite[] tableSkins;
    public Sprite[] cueSkins;

}
