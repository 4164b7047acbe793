/// <summary>
/// Screen layouts; Scenes sets the gun menu to BUTTON_SCREEN.
/// </summary>
public enum ScreenName
{
	BUTTON_SCREEN,
	SLIDER_SCREEN,
	ONE_SCREEN
}
