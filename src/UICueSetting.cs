/// <summary>
/// Cue settings panel that the menu shows and hides.
/// </summary>
public class UICueSetting : ScaleUI
{
}
