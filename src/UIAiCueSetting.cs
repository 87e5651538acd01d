/// <summary>
/// The AI's cue settings panel that the menu shows and hides.
/// </summary>
public class UIAiCueSetting : ScaleUI
{
}
