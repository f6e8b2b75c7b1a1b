/// <summary>
/// The states GameStateManager records; TitleScreen is its starting value.
/// </summary>
public enum GameState
{
	TitleScreen,
	Gameplay,
	Pause,
	PhotoMode
}
